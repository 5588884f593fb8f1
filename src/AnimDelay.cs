/*
 * Every time the object is enabled, waits myDelay seconds and then plays the Animation clip named
 * MyAnim at speed AnimAppearSpeed.
 */
using UnityEngine;
using System.Collections;

public class AnimDelay : MonoBehaviour {

	public string MyAnim;
	public float AnimAppearSpeed;
	public float myDelay;

	void OnEnable(){
		AnimateNow();

	}
	public void AnimateNow(){
		StartCoroutine(DelayAnimate(myDelay));
	}
	
	IEnumerator DelayAnimate(float time){
		yield return new WaitForSeconds(time);
		GetComponent<Animation>()[MyAnim].speed = AnimAppearSpeed;
		GetComponent<Animation>().Play(MyAnim);
	}
}
