/*
 * Plays levels through the host's commands and checks the view line, the game's statics and the
 * printed banner lines. The menu load in the constructor comes first, so the ads the panels show
 * are already initiated.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : GameTest
{
	// The program opens on the menu, which initiates the ads that the level's panels show.
	public LevelTests() => host.Load(Host.Menu);

	[Fact]
	public void LevelStartResetsTheStateAndShowsTheMission()
	{
		// Leftovers from an earlier play; the test expects loading a level to reset them.
		GameManager.mEnemyKilled = 5;
		GameManager.timeDuration = 9;
		GameManager.isFailed = true;
		host.Load("P2");
		Assert.Contains(@"Starter[txtTitle=""MISSION 1"", txtMission=""SHOOT 3 VEHICLES WITHOUT MISSING A SINGLE CHANCE ""]", host.View());
		Assert.Equal(0, GameManager.mEnemyKilled + GameManager.timeDuration);
		Assert.False(GameManager.isFailed);
		// The expected target grows with the saved level: 3 vehicles at level 1, 6 at level 4.
		PlayerPrefs.SetInt("CURRENT_LEVEL", 4);
		host.Load("P2");
		Assert.Contains(@"MISSION 4"", txtMission=""SHOOT 6 ", host.View());
	}

	[Fact]
	public void StartShowsTheHudAndTheTimerCountsOnlyWhilePlaying()
	{
		host.Load("P1");
		// 24 frames before Start leave the timer at 0.
		host.Command("wait 3");
		Assert.Equal(0, GameManager.timeDuration);
		var view = host.Command("Start");
		Assert.Contains(@"Hud[TxtScore=""0"", TxtTarget=""3/3"", TxtTime=""0""] Controls", view);
		Assert.DoesNotContain("Starter", view);
		host.Command("wait 2");
		host.Command("set GameManager.mCurrentScore 40");
		// After one kill of three the HUD shows 2/3, the vehicles still to shoot. The time reads 2
		// after the 16 frames of "wait 2".
		Assert.Contains(@"Hud[TxtScore=""40"", TxtTarget=""2/3"", TxtTime=""2""]", host.Command("set GameManager.mEnemyKilled 1"));
	}

	[Fact]
	public void TrafficSpawnsBesideThePlayerEveryFiveSecondsAndDrives()
	{
		host.Load("P1");
		host.Command("Start");
		// 36 frames here and 4 more below put the clock 5 s past Start's frame, when the first car
		// is expected.
		host.Command("wait 4.5");
		Assert.Empty(Object.FindObjectsOfType<trafficCar>());
		host.Command("wait 0.5");
		var car = Assert.Single(Object.FindObjectsOfType<trafficCar>());
		// The scene's prefab CarN drives at 10 + N; the road is 6 wide and mScaleDeviser is 2.
		int index = int.Parse(car.gameObject.name[3..^7]);
		// The slice drops "Car" and "(Clone)", leaving N; Car0 is not expected to appear.
		Assert.InRange(index, 1, 29);
		// For example, Car7 gives (10 + 7) / 2 = 8.5.
		Assert.Equal((10 + index) / 2f, car.speed);
		Assert.Equal(0.5f, car.transform.localScale.y);
		Assert.InRange(car.transform.position.z, -7.5f, 7.5f);
		float x = car.transform.position.x;
		host.Command("wait 1");
		// 8 frames × 0.125 s × speed moves the car exactly speed units along +x, checked to 3
		// decimals.
		Assert.Equal(x + car.speed, car.transform.position.x, 3);
	}

	[Fact]
	public void PauseStopsTheTimerAndTrafficUntilResume()
	{
		host.Load("P1");
		host.Command("Start");
		Printed();
		// The HUD and controls have left the view, and the pause banner is printed.
		Assert.Contains("Player Paused GamePlayController", host.Command("Pause"));
		Assert.Contains("banner SmartBanner at Bottom shown", Printed());
		// 6 s is more than the 5 s spawn gap, yet neither the timer nor the traffic is expected to
		// move while paused.
		host.Command("wait 6");
		Assert.Equal(0, GameManager.timeDuration);
		Assert.Empty(Object.FindObjectsOfType<trafficCar>());
		Assert.Contains("Hud[", host.Command("Resume"));
		Assert.Contains("banner SmartBanner at Bottom hidden", Printed());
		host.Command("wait 1");
		Assert.Equal(1, GameManager.timeDuration);
	}

	[Fact]
	public void EscapePausesOnlyDuringPlay()
	{
		host.Load("P1");
		Assert.DoesNotContain("Paused", host.Command("key Escape"));
		host.Command("Start");
		Assert.Contains("Paused", host.Command("key Escape"));
	}

	[Fact]
	public void RestartAndHomeLoadThroughALoadingPanel()
	{
		host.Load("P4");
		host.Command("Start");
		host.Command("Pause");
		Printed();
		// A restart from pause hides the banner and reloads the same scene, P4.
		Assert.StartsWith("P4 | ", host.Command("Restart"));
		Assert.Contains("banner SmartBanner at Bottom hidden", Printed());
		host.Command("Start");
		host.Command("Pause");
		Assert.StartsWith("MainMenu | ", host.Command("Home"));
		// Leaving from pause saves no level raise: the read gives 1, stored or default.
		Assert.Equal(1, PlayerPrefs.GetInt("CURRENT_LEVEL", 1));
	}

	// Four seconds played, then the score and the kills that clear level 1; the panel shows 2 s later.
	string Clear()
	{
		host.Load("P1");
		host.Command("Start");
		host.Command("wait 4");
		host.Command("set GameManager.mCurrentScore 100");
		host.Command("set GameManager.mEnemyKilled 3");
		// Twelve frames after the kills the panel is still hidden; the four frames of the next
		// wait bring it.
		Assert.DoesNotContain("Cleared", host.Command("wait 1.5"));
		Printed();
		return host.Command("wait 0.5");
	}

	[Fact]
	public void ClearedLevelShowsTheBonusSavesTheBestAndNextRaisesTheLevel()
	{
		// The total is the score plus the bonus, 100 + 3000 = 3100. With no best saved, that total
		// becomes the best.
		Assert.Contains(@"Cleared[TxtCurrentScore=""100"", TxtBestScore=""3100"", TxtBonusScore=""3000"", TxtTotalcore=""3100""]", Clear());
		Assert.Equal(3100, PlayerPrefs.GetInt("BEST_SCORE", 0));
		Assert.Contains("banner SmartBanner at Bottom shown", Printed());
		// Next may load any scene P1 to P7, but its mission is expected to be 2.
		Assert.Matches(@"^P[1-7] \| .*MISSION 2", host.Command("Next"));
		Assert.Contains("banner SmartBanner at Bottom hidden", Printed());
		Assert.Equal(2, PlayerPrefs.GetInt("CURRENT_LEVEL", 0));
	}

	[Fact]
	public void BestScoreIsKeptOnALowerTotal()
	{
		PlayerPrefs.SetInt("BEST_SCORE", 5000);
		// The saved 5000 is above the total of 3100, so it stays.
		Assert.Contains(@"TxtBestScore=""5000"", TxtBonusScore=""3000"", TxtTotalcore=""3100""", Clear());
		Assert.Equal(5000, PlayerPrefs.GetInt("BEST_SCORE", 0));
	}

	[Fact]
	public void HomeFromClearedRaisesTheLevelForTheNextStart()
	{
		Clear();
		Assert.StartsWith("MainMenu | ", host.Command("Home"));
		// P3 shows mission 2 because clearing level 1 and leaving by Home raised CURRENT_LEVEL.
		host.Load("P3");
		Assert.Contains("MISSION 2", host.View());
	}

	[Fact]
	public void FailedPanelShowsTwoSecondsAfterFailing()
	{
		host.Load("P1");
		host.Command("Start");
		host.Command("set GameManager.isFailed true");
		// Failing uses the same 2-second delay as clearing: hidden after 12 frames, shown after
		// 16.
		Assert.DoesNotContain("Failed", host.Command("wait 1.5"));
		Printed();
		Assert.Contains("Player Failed GamePlayController", host.Command("wait 0.5"));
		Assert.Contains("banner SmartBanner at Bottom shown", Printed());
		host.Command("Home");
		Assert.Contains("banner SmartBanner at Bottom hidden", Printed());
	}
}
