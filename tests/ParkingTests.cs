/*
 * Drives the parking levels through text commands and checks the printed labels, the scene loads
 * and the state of components. Each test loads a scene and runs one frame. It then moves the car
 * or trailer, or sets its speed, and steps frames. Do returns only what its own commands print, so
 * tests with several steps join the pieces with += before asserting. Level 2 adds a trailer that
 * must also be parked. The hitch test moves the trailer into its cone and hook triggers.
 */
using UnityEngine;
using Xunit;

/// <summary>Parking the car and the trailer, and hitching the trailer.</summary>
public class ParkingTests : Play
{
	[Fact]
	public void ParkedCarClearsLevel1AndLoadsLevel2AfterTheDelay()
	{
		string parked = Do("load 1", "frames 1", "move car 0 0 20", "frames 3");
		Assert.Contains("label cpark", parked);
		Assert.Contains("label clear", parked);
		Assert.False(Get<MotorControl>("car").enabled);
		// Ninety frames after the three parked frames must not load the next scene, but fifteen
		// more must. So the load comes after frame 93 and by frame 108 of parking.
		Assert.DoesNotContain("loaded scene 2", parked += Do("frames 90"));
		Assert.Contains("loaded scene 2 level2", parked += Do("frames 15"));
		// This counts over the whole joined output, so the ad call happens exactly once across
		// parking and loading.
		Assert.Equal(1, Count(parked, "ad service: ShowCB"));
	}

	[Theory]
	[InlineData("move car 0 0 16")]
	[InlineData("move car 0 0 20", "speed car 0.2")]
	public void CarOutsideTheSpotOrStillMovingIsNotParked(params string[] where)
	{
		Do("load 1", "frames 1");
		string level = Do(where) + Do("frames 3");
		Assert.Contains("label cnpark", level);
		Assert.DoesNotContain("label clear", level);
	}

	[Fact]
	public void LastSceneWrapsToTheMenu()
	{
		Do("load 1", "frames 1");
		// With only two scenes, level1 is the last, so the next index wraps to 0.
		Application.levels = new[] { "menu", "level1" };
		Assert.Contains("loaded scene 0 menu", Do("move car 0 0 20", "frames 110"));
	}

	[Fact]
	public void TrailerLevelClearsOnlyWithCarAndTrailerParked()
	{
		string car = Do("load 2", "frames 1", "move car 0 0 20", "frames 3");
		Assert.Contains("label cpark", car);
		Assert.Contains("label tnpark", car);
		Assert.DoesNotContain("label clear", car);
		string both = Do("move trailer 10 0 20", "frames 3");
		Assert.Contains("label tpark", both);
		Assert.Contains("label clear", both);
		Assert.Contains("loaded scene 3 finish", Do("frames 110"));
	}

	[Theory]
	[InlineData("move trailer 10 0 17")]
	[InlineData("move trailer 10 0 20", "speed trailer 0.2")]
	public void TrailerOutsideItsSpotOrStillMovingIsNotParked(params string[] where)
	{
		Do("load 2", "frames 1");
		Assert.Contains("label tnpark", Do(where) + Do("frames 3"));
	}

	[Fact]
	public void TrailerSlidesOntoTheHookHangsUnderItAndLetsGo()
	{
		Do("load 2", "frames 1", "enter trailer cone", "frames 1");
		Assert.False(Game.connected);
		Do("enter trailer hook", "frames 10");
		Assert.True(Game.connected);
		Vector3 sliding = GameObject.Find("trailer").transform.position;
		// Still sliding: z must lie at least 0.1 inside each end of the range from -8 to -3.
		Assert.InRange(sliding.z, -8 + 0.1f, -3 - 0.1f);
		Do("frames 20", "move car 5 0 0");
		Assert.Equal("(5.00, 0.50, -3.00)", GameObject.Find("trailer").transform.position.ToString());
		Do("send trailer DisconnectTrailer", "frames 1", "move car 0 0 0");
		Assert.False(Game.connected);
		// After letting go, moving the car back leaves the trailer where it was.
		Assert.Equal("(5.00, 0.50, -3.00)", GameObject.Find("trailer").transform.position.ToString());
	}
}
