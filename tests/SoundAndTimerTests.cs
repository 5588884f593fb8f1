/*
 * Checks the audio toggles and clips, the delay-driven helpers, and the race timer's text and
 * saved times, moving time forward with wait lines.
 */
using UnityEngine;
using Xunit;

public class SoundAndTimerTests : SceneTest
{
	[Fact]
	public void SoundTogglesAreSavedAndRestored()
	{
		Run("call AudioManager FxTweak", "call AudioManager MusicTweak");
		Assert.Equal(0, PlayerPrefs.GetInt("isFX"));
		Assert.Equal(0, PlayerPrefs.GetInt("isMusic"));
		// Starting again reloads the saved toggles, so both stay off and nothing plays until
		// MusicTweak turns the music back on.
		Program.Start();
		Assert.False(Get<AudioManager>("AudioManager").isFX);
		Run("call AudioManager PlayFX 1", "call AudioManager PlayMusic");
		Assert.False(Get<AudioSource>("Fx").isPlaying);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Run("call AudioManager MusicTweak");
		Assert.True(Get<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void PlayFXPlaysItsClipAndThreePlaysRaceNowAudio()
	{
		Run("call AudioManager PlayFX 1");
		Assert.Equal("FxClips_1", Get<AudioSource>("Fx").clip.name);
		// Clip 3 is expected to start RaceNowAudio and leave the Fx source's clip, FxClips_1,
		// unchanged.
		Run("call AudioManager PlayFX 3");
		Assert.True(Get<AudioSource>("RaceNowAudio").isPlaying);
		Assert.Equal("FxClips_1", Get<AudioSource>("Fx").clip.name);
	}

	[Fact]
	public void DelayedSoundsPlayAfterTheirDelay()
	{
		Get<AudioManager>("AudioManager").PlayFXDelay(2, 0.5f);
		Run("wait 0.4");
		Assert.False(Get<AudioSource>("Fx").isPlaying);
		Run("wait 0.2");
		Assert.Equal("FxClips_2", Get<AudioSource>("Fx").clip.name);
		// PlayCoins 1 is expected to leave FxClips_5 on the Fx source within a second.
		Run("call AudioManager PlayCoins 1", "wait 1");
		Assert.Equal("FxClips_5", Get<AudioSource>("Fx").clip.name);
	}

	[Fact]
	public void TimedHelpersAnimateDisableAndHideTheCamera()
	{
		// AnimDelay starts Appear at speed 2 between 0.4 and 0.6 s, and AutoDisable is still
		// active at 1.9 s and off by 2.0 s.
		Run("on AnimDelay", "on AutoDisable", "wait 0.4");
		Assert.False(Get<Animation>("AnimDelay").IsPlaying("Appear"));
		Run("wait 0.2");
		Assert.True(Get<Animation>("AnimDelay").IsPlaying("Appear"));
		Assert.Equal(2, Get<Animation>("AnimDelay")["Appear"].speed);
		Run("wait 1.3");
		Assert.True(On("AutoDisable"));
		Run("wait 0.1");
		Assert.False(On("AutoDisable"));
		Run("on CamDisable");
		Assert.False(On("Menu_Cam"));
	}

	[Fact]
	public void RaceTimerShowsMinutesSecondsAndTenths()
	{
		Run("call RaceTimer StartTimer", "wait 75.35");
		// 75.35 s is 1 minute, 15 seconds and 3 tenths, each shown as two digits.
		Assert.Equal("01:15:03", Text("myTimerLabel"));
	}

	static void Race(float seconds)
	{
		Run("call RaceTimer StartTimer", "wait " + seconds, "call RaceTimer StopTimer");
	}

	[Fact]
	public void StopTimerSavesTheLastRunAndOnlyABetterBestTime()
	{
		// The first winning run fills the empty best time without counting as a new best. Only a
		// shorter later run, 5 s after 10 s, replaces it and sets isBestTime.
		Run("set MissionManager RaceType BossRace", "set MissionManager PlayerCarName Coupe", "set MissionManager SelectedSeason 1", "set MissionManager isRaceWon true");
		Race(10);
		Assert.Equal("00:10:00", PlayerPrefs.GetString("Season_1_BesttimeString"));
		Assert.False(MissionManager.isBestTime);
		Race(20);
		Assert.Equal("00:20:00", PlayerPrefs.GetString("Car+Coupe_LastRunTime"));
		Assert.Equal("00:10:00", PlayerPrefs.GetString("Season_1_BesttimeString"));
		Race(5);
		Assert.Equal("00:05:00", PlayerPrefs.GetString("Season_1_BesttimeString"));
		Assert.True(MissionManager.isBestTime);

		// A lost run still saves the last run time under the car's name but leaves the season best
		// alone.
		Run("set MissionManager isRaceWon false");
		Race(3);
		Assert.Equal("00:03:00", PlayerPrefs.GetString("Car+Coupe_LastRunTime"));
		Assert.Equal("00:05:00", PlayerPrefs.GetString("Season_1_BesttimeString"));

		// A FirstRun race only sets MissionManager.RaceTime, so the car's last run time keeps the
		// earlier 00:03:00.
		Run("set MissionManager RaceType FirstRun");
		Race(7);
		Assert.Equal("00:03:00", PlayerPrefs.GetString("Car+Coupe_LastRunTime"));
		Assert.Equal("00:07:00", MissionManager.RaceTime);
	}
}
