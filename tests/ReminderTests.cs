/*
 * Checks how ScheduleNotifications turns saved DateTime.ToBinary strings into pending phone
 * reminders with whole-second delays, and how ReScheduleNow also counts a game and quits.
 */
using System;
using UnityEngine;
using Xunit;

public class ReminderTests : SceneTest
{
	/// <summary>
	/// Builds the saved time format: the local time the given number of seconds ahead, as
	/// DateTime.ToBinary text.
	/// </summary>
	static string Ahead(double seconds) { return DateTime.Now.AddSeconds(seconds).ToBinary().ToString(); }

	[Fact]
	public void CriminalReminderIsScheduledForTheTimeLeftAndCancelled()
	{
		// The extra half second covers time passing before the call, so the whole-second delay
		// still comes out at 7384.
		PlayerPrefs.SetString("1_CriminalAvailableTime", Ahead(7384.5));
		Run("call ScheduleNotifications CriminalNotification 1");
		var reminder = PhoneNotifications.pending[0];
		Assert.Equal("Criminal is available for chase!", reminder.message);
		Assert.Equal(7384, reminder.delay);
		Run("call ScheduleNotifications CancelNotification 0");
		Assert.Empty(PhoneNotifications.pending);
	}

	[Fact]
	public void PastTimeSchedulesNothing()
	{
		PlayerPrefs.SetString("1_CriminalAvailableTime", Ahead(-60));
		PlayerPrefs.SetString("CriminalFileEndDate", Ahead(-60));
		Run("call ScheduleNotifications CriminalNotification 1", "call ScheduleNotifications FileNotification");
		Assert.Empty(PhoneNotifications.pending);
	}

	[Fact]
	public void ReScheduleNowSchedulesFileThenDailyCountsTheGameAndQuits()
	{
		bool quit = false;
		// Application.quitting is hooked so the test can see that ReScheduleNow ends the
		// application.
		Application.quitting += () => quit = true;
		Run("call ScheduleNotifications ReScheduleNow");
		Assert.True(quit);
		Assert.Equal(1, PlayerPrefs.GetInt("GameCount"));
		Assert.Equal(86400, PhoneNotifications.pending[1].delay);
		quit = false;
		PlayerPrefs.SetString("CriminalFileEndDate", Ahead(3600.5));
		PlayerPrefs.SetInt("GameCount", 2);
		Get<ScheduleNotifications>("ScheduleNotifications").FileNotification();
		Assert.Equal(3600, PhoneNotifications.pending[1].delay);
		// With the file date an hour ahead, ReScheduleNow still leaves a single reminder under id
		// 1, the 86400-second one, and raises GameCount from 2 to 3.
		Run("call ScheduleNotifications ReScheduleNow");
		Assert.Single(PhoneNotifications.pending);
		Assert.Equal(86400, PhoneNotifications.pending[1].delay);
		Assert.Equal(3, PlayerPrefs.GetInt("GameCount"));
		Assert.True(quit);
	}

	[Fact]
	public void StartReadsOnlyOnceTheAssistantAppeared()
	{
		PlayerPrefs.SetString("1_CriminalAvailableTime", Ahead(100));
		Run("wait 0.2");
		// Until isAssistantAppeared is set, Start is expected to read no criminal data.
		Assert.False(PlayerPrefs.HasKey("CurrentCriminalId"));
		PlayerPrefs.SetInt("isAssistantAppeared", 1);
		Program.Start();
		Run("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCriminalId"));
		Assert.NotEqual("", Get<ScheduleNotifications>("ScheduleNotifications").Criminaltimer);
	}
}
