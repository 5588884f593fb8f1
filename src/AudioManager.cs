/*
 * Plays effects and music through two AudioSources, and keeps the effects and music switches in
 * PlayerPrefs as 1 for on and 0 for off.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {

	public AudioSource Fx;
	public AudioSource Music;
	public AudioClip[] FxClips;
	public bool isFX;
	public bool isMusic;
	public GameObject RaceNowAudio;

	void Awake(){

		RaceNowAudio = GameObject.FindGameObjectWithTag("RaceNowAudio");
		// A missing key defaults to on and is saved as 1.
		if(PlayerPrefs.HasKey("isFX")){
			if(PlayerPrefs.GetInt("isFX") == 1){
				this.isFX = true;
			}else{
				this.isFX = false;
			}

		}else{
			PlayerPrefs.SetInt("isFX",1);
			this.isFX = true;
		}
		if(PlayerPrefs.HasKey("isMusic")){
			if(PlayerPrefs.GetInt("isMusic") == 1){
				this.isMusic = true;
			}else{
				this.isMusic = false;
			}
			
		}else{
			PlayerPrefs.SetInt("isMusic",1);
			this.isMusic = true;
		}
	
		
	}
	public void PlayFX(int audioID){
		if(isFX){
			// ID 3 plays the RaceNowAudio object's source instead of FxClips[3]; the delayed paths
			// have no such case.
			if(audioID == 3){
				RaceNowAudio.GetComponent<AudioSource>().Play();
			}else{
				Fx.clip = FxClips[audioID];
				Fx.Play();
			}
		}
	}
	
	public void PlayFXDelay(int audioID,float delay){
		
		if(isFX)
		StartCoroutine(Delay(delay,audioID));
	}
	/// <summary>
	/// The coin sound is FxClips[5].
	/// </summary>
	public void PlayCoins(float delay){
		if(isFX)
		StartCoroutine(Delay(delay,5));
	}
	
	
	/// <summary>
	/// isFX is checked only before the wait, so turning effects off meanwhile does not stop this
	/// clip.
	/// </summary>
	public IEnumerator Delay(float delay,int ID){
		yield return new WaitForSeconds(delay);
		Fx.clip = FxClips[ID];
		Fx.Play();
	}
	
	public void FxTweak(){
		if(this.isFX){
			PlayerPrefs.SetInt("isFX",0);
			this.isFX = false;

		}else{
			PlayerPrefs.SetInt("isFX",1);
			this.isFX = true;

		}
	}
	/// <summary>
	/// Unlike FxTweak, this also stops or starts the music that is playing.
	/// </summary>
	public void MusicTweak(){
		if(this.isMusic){
			PlayerPrefs.SetInt("isMusic",0);
			this.isMusic = false;
			Music.Stop();
		}else{
			PlayerPrefs.SetInt("isMusic",1);
			this.isMusic = true;
			Music.Play();
		}
	}

	public void StopMusic(){
		Music.Stop();
	}
	public void PlayMusic(){
		if(this.isMusic){
			Music.Play();
		}
	}

}
