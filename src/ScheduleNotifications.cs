/*
 * Reads saved criminal and file end times from PlayerPrefs and schedules phone notifications for
 * when they come due. The times are kept as strings of DateTime.ToBinary values and turned back
 * with FromBinary. Start reads them once, after a short delay, only when isAssistantAppeared is 1.
 * CriminalNotification and FileNotification each work out the seconds left and schedule through
 * ShowLocalNotification. ReScheduleNow schedules the file reminder and a one-day reminder, raises
 * GameCount and quits the app.
 */
using UnityEngine;
using System.Collections;

public class ScheduleNotifications : MonoBehaviour
{
    public System.DateTime CriminalDelay;
    public System.DateTime FileDelay;
    public System.DateTime OnTime;
    public System.TimeSpan timeDifference;
    public Texture2D Notification;
    public string FileTimer="";
    public string Criminaltimer="";
    public string LocalNotification;
    public int Time_Seconds;
    public int CurrentCriminalID;

    /// <summary>
    /// Scratch holder for the parsed binary date, shared by every reading method.
    /// </summary>
    public long temp;

    void Start()
    {
        if (PlayerPrefs.HasKey("isAssistantAppeared") && PlayerPrefs.GetInt("isAssistantAppeared") == 1)
        {
            StartCoroutine(DelayNotificationRead());
        } 
    }


    public IEnumerator DelayNotificationRead()
    {
        yield return new WaitForSeconds(0.1f);

        // The flag is checked again after the wait.
        if (PlayerPrefs.GetInt("isAssistantAppeared") == 1)
        {

            OnTime =System.DateTime.Now;

            if (PlayerPrefs.HasKey("CurrentCriminalId"))
            {
                CurrentCriminalID = PlayerPrefs.GetInt("CurrentCriminalId");
            }
            else
            {
                // A missing id starts at 1 and is saved, so later reads find it.
                PlayerPrefs.SetInt("CurrentCriminalId", 1);
                CurrentCriminalID = PlayerPrefs.GetInt("CurrentCriminalId");
            }


            // Keys are prefixed by the id: criminal 2 reads "2_CriminalAvailableTime".
            if (PlayerPrefs.HasKey(CurrentCriminalID + "_CriminalAvailableTime") && PlayerPrefs.GetString(CurrentCriminalID + "_CriminalAvailableTime") != string.Empty)
            {
               
                temp = System.Convert.ToInt64(PlayerPrefs.GetString(CurrentCriminalID + "_CriminalAvailableTime"));
                CriminalDelay = System.DateTime.FromBinary(temp);

                Criminaltimer = CriminalDelay.ToString();
            }


          

            if (PlayerPrefs.HasKey("CriminalFileEndDate") && PlayerPrefs.GetString("CriminalFileEndDate") != string.Empty)
            {

                temp = System.Convert.ToInt64(PlayerPrefs.GetString("CriminalFileEndDate"));
                FileDelay = System.DateTime.FromBinary(temp);
                FileTimer = FileDelay.ToString();
            }
        }

    }
    public void CancelNotification(int id)
    {
        PhoneNotifications.Cancel(id);
    }

    public void CriminalNotification(int ID)
    {
        // Precondition: the key must hold a number written by DateTime.ToBinary, since
        // Convert.ToInt64 throws on other strings.
        temp = System.Convert.ToInt64(PlayerPrefs.GetString(ID + "_CriminalAvailableTime"));
        CriminalDelay = System.DateTime.FromBinary(temp);
        Criminaltimer = CriminalDelay.ToString();

        // A time already past schedules nothing.
        if (CriminalDelay >= System.DateTime.Now)
        {
            timeDifference = CriminalDelay.Subtract(System.DateTime.Now);

            // Days, Hours, Minutes and Seconds count: 2 h 3 min 4 s gives (2*60+3)*60+4 = 7384.
            Time_Seconds = (timeDifference.Days * 24 + timeDifference.Hours) * 60 + timeDifference.Minutes;
            Time_Seconds = (Time_Seconds * 60 + timeDifference.Seconds) ;

            // Criminal notifications use id 0 and file notifications id 1; CancelNotification
            // takes the same ids.
            ShowLocalNotification(0, "Furious 8", "Criminal is available for chase!", Time_Seconds);
        }
        
    }

    public void FileNotification()
    {
        // No file end date is saved before the first file: there is nothing to remind of.
        if (PlayerPrefs.GetString("CriminalFileEndDate") == string.Empty)
            return;

        temp = System.Convert.ToInt64(PlayerPrefs.GetString("CriminalFileEndDate"));
        FileDelay = System.DateTime.FromBinary(temp);
        FileTimer = FileDelay.ToString();

        if (FileDelay >= System.DateTime.Now)
        {

            timeDifference = FileDelay.Subtract(System.DateTime.Now);

            Time_Seconds = (timeDifference.Days * 24 + timeDifference.Hours) * 60 + timeDifference.Minutes;
            Time_Seconds = (Time_Seconds * 60 + timeDifference.Seconds);

            ShowLocalNotification(1, "Furious 8", "New Criminal File is available!", Time_Seconds);
       }
 
    }

    public void ReScheduleNow()
    {
        FileNotification();

        // 86400 seconds is 24 hours from now.
        ShowLocalNotification(
            1,
            "Furious 8",
            "Furious 8 Crew is waiting for you in Miami Streets!", 86400);



        // GameCount is read by TopBarBeahviour (gold notice at 5 or more) and VideoAddReviewPopUp
        // (gold reward at 3 or more).
        PlayerPrefs.SetInt("GameCount", PlayerPrefs.GetInt("GameCount") + 1);

        Application.Quit();

    }


    private void CancelAll()
    {
    }

   
    /// <summary>
    /// The duration is the delay in seconds, as the callers compute it.
    /// </summary>
    public void ShowLocalNotification(int id,string Title , string message, int duration)
    {
        PhoneNotifications.Schedule(id, Title, message, duration);
    }

}
