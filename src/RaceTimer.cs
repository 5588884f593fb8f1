/*
 * Times a race from StartTimer until StopTimer and shows minutes, seconds and tenths on a label
 * each frame while it runs. StopTimer stores the last shown time per car and, for won races, a
 * per-season best time in PlayerPrefs. It then passes the text on in MissionManager.RaceTime.
 */
using UnityEngine;

public class RaceTimer : MonoBehaviour
{
	public float timecount;
	public float starttime;
	public string timeCounter;
	public bool start = false;
	public int TimeMiliSec;
	public UILabel myTimerLabel;
	bool isPause;

	void Update()
	{
		if(start)
		{
			 // Elapsed time is recomputed each frame from the Time.time captured in StartTimer, so
			 // nothing accumulates between frames.
			 timecount = Time.time - starttime;

			// For timecount 75.37: minutes 1, seconds 15, tenths (753.7 % 10) = 3, TimeMiliSec
			// 75370. The label reads "01:15:03", with tenths padded to two digits.
			int minutes = (int)Mathf.Floor(timecount / 60);
			int seconds = (int)(timecount %60);
			int tenths = (int) ((timecount*10) % 10  );
            TimeMiliSec = (int)(timecount * 1000);
			
            timeCounter = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, tenths);
			
			myTimerLabel.text =  timeCounter;
		}
	}
	
	public void StartTimer()
	{
		start = true;
		starttime = Time.time;
	}
	
	public void StopTimer()
	{
		start = false;
		// FirstRun races store nothing in PlayerPrefs; they only set RaceTime below.
		if(MissionManager.RaceType != "FirstRun")
		{

            if(MissionManager.isRaceWon)
            {

                PlayerPrefs.SetString("Car+" + MissionManager.PlayerCarName + "_LastRunTime", timeCounter);

                int bestTime = PlayerPrefs.GetInt("Season_" + MissionManager.SelectedSeason + "_Besttime");
                // GetInt returns 0 for a missing key, so the first won run of a season is stored
                // as its best without setting isBestTime.
                if (bestTime == 0)
                {
                    PlayerPrefs.SetInt("Season_" + MissionManager.SelectedSeason + "_Besttime", TimeMiliSec);
                    PlayerPrefs.SetString("Season_" + MissionManager.SelectedSeason + "_BesttimeString", timeCounter);
                }
                else if (TimeMiliSec < bestTime)
                {
                    PlayerPrefs.SetInt("Season_" + MissionManager.SelectedSeason + "_Besttime", TimeMiliSec);
                    PlayerPrefs.SetString("Season_" + MissionManager.SelectedSeason + "_BesttimeString", timeCounter);

                    MissionManager.isBestTime = true;
                }
            }
            else 
            {
                PlayerPrefs.SetString("Car+" + MissionManager.PlayerCarName + "_LastRunTime", timeCounter);

            }

		}
		
		MissionManager.RaceTime = timeCounter;
	}
	
	
}
