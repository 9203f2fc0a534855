/*
 * Runs scenes 1 and 2 through the host's commands and asserts on the printed output: what the GUI
 * drew, scene loads and ad service lines. A level is ended by lowering Game.timeLeft or by the
 * hit, enter, send, tilt and move commands. Buttons are pressed with click, which the next frame's
 * drawing spends.
 */
using Xunit;

/// <summary>ParkingGame's clock, its end panels, its buttons and pause.</summary>
public class LevelTests : Play
{
	/// <summary>
	/// The panel's restart button is drawn as Restart or as restart depending on the panel, so the
	/// caller names it.
	/// </summary>
	static void AssertPanel(string drawn, string panel, string restart)
	{
		foreach (string part in new[] { "label " + panel, "button " + restart, "button home", "button free game" })
			Assert.Contains(part, drawn);
	}

	[Theory]
	[InlineData(125.7f, "02:05")]
	[InlineData(659f, "10:59")]
	public void ClockIsDrawnAsMinutesAndSeconds(float timeLeft, string text)
	{
		// 125.7 is 2 minutes and 5.7 seconds, shown as 02:05 with the fraction dropped, and 659 is
		// shown as 10:59.
		Do("load 1");
		Game.timeLeft = timeLeft;
		Assert.Contains($"label time \"{text}\"", Do("frames 1"));
	}

	[Fact]
	public void OutOfTimeShowsItsPanelSwitchesTheMotorOffAndAsksForOneAd()
	{
		Do("load 1", "frames 1");
		// 0.03 runs out within two frames of 0.02 each.
		Game.timeLeft = 0.03f;
		string end = Do("frames 3");
		AssertPanel(end, "outoftime", "Restart");
		Assert.False(Get<MotorControl>("car").enabled);
		// Fifty more frames and a crash after the end still leave one ad request.
		Assert.Equal(1, Count(end + Do("frames 50", "hit car cone", "frames 1"), "ad service: ShowCB"));
	}

	[Fact]
	public void ObstacleCrashShowsItsPanelSwitchesTheMotorOffAndAsksForOneAdPerLoad()
	{
		string crash = Do("load 1", "frames 1", "hit car wall", "frames 1");
		AssertPanel(crash, "crashed", "Restart");
		Assert.False(Get<MotorControl>("car").enabled);
		// Moving the car onto the spot at z 20 ends the level without a crash, and the second ad
		// comes from the crash after reloading.
		string again = Do("move car 0 0 20", "frames 3", "load 1", "frames 1", "hit car cone", "frames 1");
		Assert.Equal(2, Count(crash + again, "ad service: ShowCB"));
	}

	[Theory]
	[InlineData("hit car garadge", false)]
	[InlineData("tilt car 59", false)]
	[InlineData("tilt car 61", true)]
	[InlineData("enter car water", true)]
	[InlineData("enter car cone", false)]
	public void CarTwoCrashesOnObstaclesTippingAndWaterOnly(string what, bool crashed)
	{
		string level = Do("load 1", "frames 1", what, "frames 1");
		Assert.Equal(crashed, level.Contains("label crashed"));
		Assert.Equal(crashed, !Get<MotorControl>("car").enabled);
	}

	[Theory]
	[InlineData("hit trailer garadge", true)]
	[InlineData("hit trailer wall", false)]
	[InlineData("tilt car 61", true)]
	public void TouchCarCrashesOnTippingAndTheTrailersOwnTagList(string what, bool crashed)
	{
		string level = Do("load 2", "frames 1", what, "frames 1");
		Assert.Equal(crashed, level.Contains("label crashed"));
	}

	[Fact]
	public void LostCargoShowsItsPanelWithoutAnAd()
	{
		string lost = Do("load 1", "frames 1", "send car LostObject", "frames 1");
		AssertPanel(lost, "cargolost", "restart");
		Assert.DoesNotContain("ShowCB", lost);
	}

	[Fact]
	public void LevelButtonsRestartGoHomeAndAskForFreeGames()
	{
		Assert.Contains("loaded scene 1 level1", Do("load 1", "click Restart", "frames 1"));
		// The free game button is clicked only once a crash has drawn its panel.
		Assert.Contains("ad service: ShowFreeGames", Do("frames 1", "hit car cone", "frames 1", "click free game", "frames 1"));
		Assert.Contains("loaded scene 0 menu", Do("click home", "frames 1"));
	}

	[Fact]
	public void PauseStopsTheClockAndTheCarUntilPressedAgain()
	{
		// Gas is held through the pause, so the wheels show whether the pause holds the car.
		Do("load 2", "frames 1", "touch gaz Stationary", "click pause", "frames 1");
		float timeLeft = Game.timeLeft;
		Assert.Contains("label help", Do("frames 20"));
		Assert.Equal(timeLeft, Game.timeLeft);
		AssertWheels(0, 50);
		Do("click pause", "frames 2");
		Assert.True(Game.timeLeft < timeLeft);
		// 20 is the maxTorque of 1000 times the deltaTime of 0.02.
		AssertWheels(20, 0);
	}

	[Fact]
	public void PauseInLevel1PausesCarTwoUntilPressedAgain()
	{
		Assert.Contains("label help", Do("load 1", "frames 1", "click pause", "frames 1"));
		Assert.True(Get<Car2>("car").pause);
		Assert.DoesNotContain("label help", Do("click pause", "frames 1"));
		Assert.False(Get<Car2>("car").pause);
	}

	[Theory]
	[InlineData("hit car cone")]
	[InlineData("move car 0 0 20")]
	[InlineData("out of time")]
	public void PauseIsIgnoredOnceTheLevelHasEnded(string end)
	{
		Do("load 2", "frames 1");
		if (end == "out of time")
			Game.timeLeft = 0;
		else
			Do(end);
		Assert.DoesNotContain("label help", Do("frames 2", "click pause", "frames 2"));
	}
}
