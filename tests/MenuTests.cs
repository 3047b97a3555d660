/*
 * xUnit tests that drive the main menu through the shared host. Each test loads a scene, sends
 * named commands or waits, and then checks the view text that comes back, PlayerPrefs values, or
 * the printed log. Printed() is called before a check to drop earlier output, so a later call
 * shows only what the next step printed.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensWithMusicAndSoundOnAndInitiatesAdsOnce()
	{
		host.Load(Host.Menu);
		Assert.Contains("MainMenu Music TglMusic=on TglSound=on", host.View());
		var printed = Printed();
		foreach (var ad in new[] { "banner SmartBanner at Bottom loads", "banner MediumRectangle at Center loads", "AdMob: interstitial loads", "Heyzap: started", "Chartboost: interstitial cached", "banner SmartBanner at Bottom shown", "Ad Called" })
			Assert.Contains(ad, printed);
		// A second menu load must not start Heyzap again; ad setup runs once per session.
		host.Load(Host.Menu);
		Assert.DoesNotContain("Heyzap: started", Printed());
	}

	[Fact]
	public void MenuReadsSavedSettings()
	{
		PlayerPrefs.SetInt("MUSIC", 0);
		PlayerPrefs.SetInt("SOUND", 0);
		host.Load(Host.Menu);
		Assert.Contains("MainMenu TglMusic=off TglSound=off", host.View());
	}

	[Fact]
	public void SoundToggleIsSavedAndSetsTheVolumeOfTheNextLevel()
	{
		host.Load(Host.Menu);
		Assert.Contains("TglSound=off", host.Command("Sound"));
		// The default of -1 tells a missing key apart from a saved 0.
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND", -1));
		// The volume is checked only after a level loads, which shows that the saved setting
		// carries into the next scene.
		host.Load("P1");
		Assert.Equal(0, AudioListener.volume);
		host.Load(Host.Menu);
		host.Command("Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND", -1));
		host.Load("P1");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void MusicToggleIsSavedAndTurnsTheMusicObject()
	{
		host.Load(Host.Menu);
		Assert.Contains("MainMenu TglMusic=off", host.Command("Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("MUSIC", -1));
		Assert.Contains("MainMenu Music TglMusic=on", host.Command("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("MUSIC", -1));
	}

	[Fact]
	public void PlayLoadsOneOfTheSevenLevels()
	{
		host.Load(Host.Menu);
		// The command's result starts with the scene name, so any of P1 to P7 passes, as long as
		// the Starter panel reads MISSION 1.
		Assert.Matches(@"^P[1-7] \| .* Starter\[txtTitle=""MISSION 1""", host.Command("Play"));
	}

	[Fact]
	public void MoreRateAndFreeGameOpenStoreAddresses()
	{
		host.Load(Host.Menu);
		Printed();
		host.Command("More");
		Assert.Contains("Open URL: market://search", Printed());
		host.Command("Rate");
		Assert.Contains("Open URL: market://details", Printed());
		host.Load("P1");
		// FreeGame is reached from the pause screen of a started level.
		host.Command("Start");
		host.Command("Pause");
		Printed();
		host.Command("FreeGame");
		Assert.Contains("Open URL: market://details", Printed());
	}

	[Fact]
	public void EscapeInTheMenuQuits()
	{
		host.Load(Host.Menu);
		host.Command("key Escape");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void ShowcaseRingsTurnAboutY()
	{
		host.Load(Host.Menu);
		var inner = Object.FindObjectsOfType<showcase_rotator>()[0].inner.transform;
		inner.eulerAngles = new Vector3(10, inner.eulerAngles.y, 0);
		// The load's first frame and eight more make 1.125 s.
		Assert.Contains("inner@345.4deg middle@18deg outer@339.8deg", host.Command("wait 1"));
		Assert.Equal(10, inner.eulerAngles.x, 3);
	}

	[Fact]
	public void AlignPutsTheLeftSideOnTheCameraBorder()
	{
		// 5 × 1280/720 ≈ 8.89, and adding half of the 2-wide logo gives −8.89 + 1 = −7.89.
		host.Load(Host.Menu);
		// The border is 5 × 1280/720 left of the camera; the logo is 2 wide.
		Assert.Contains("Logo@(-7.89, 3, 0)", host.View());
	}
}
