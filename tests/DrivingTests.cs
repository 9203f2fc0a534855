/*
 * Drives scene 2 through the host's commands and checks the touch car's wheel colliders and wheel
 * meshes. Each test loads the scene and runs a frame so that Start has run. It then holds the
 * GUITexture buttons with touches and runs more frames.
 */
using UnityEngine;
using Xunit;

/// <summary>The touch car's buttons, brakes and wheel meshes.</summary>
public class DrivingTests : Play
{
	[Fact]
	public void ButtonsDriveReverseAndBrakeAllFourWheels()
	{
		Do("load 2", "frames 1", "touch gaz Stationary", "frames 1");
		// 1000 is level 2's maxTorque and 0.02 is the stub's deltaTime; the brake values 50 and
		// 100 are half and all of its brakeTorque.
		AssertWheels(1000 * 0.02f, 0);
		Do("release", "frames 1");
		AssertWheels(0f, 50f);
		Do("touch firen Stationary", "frames 1");
		AssertWheels(-1000 * 0.02f, 0);
		Do("touch gaz Stationary", "key space down", "frames 1");
		AssertWheels(0f, 100f);
	}

	[Fact]
	public void MovingFingerOnGasGivesNoDrive()
	{
		Do("load 2", "frames 1", "touch gaz Moved", "frames 1");
		AssertWheels(0f, 50f);
	}

	[Theory]
	[InlineData("solyon", -30)]
	[InlineData("sagyon", 30)]
	public void SteeringTurnsTheFrontWheelsUpToMaxAngle(string button, float limit)
	{
		Do("load 2", "frames 1", $"touch {button} Stationary", "frames 5");
		// turnSpeed 60 times deltaTime 0.02 is 1.2 degrees, and five of those make 6, the 30 / 5
		// expected here.
		Assert.Equal(limit / 5, Get<WheelCollider>("frontLeft").steerAngle, 3);
		Do("frames 40");
		Assert.Equal(limit, Get<WheelCollider>("frontRight").steerAngle);
		Assert.Equal(limit, Get<WheelCollider>("frontLeft").steerAngle);
		Assert.Equal(0, Get<WheelCollider>("backLeft").steerAngle);
	}

	[Theory]
	[InlineData("hit car cone")]
	[InlineData("send car LostObject")]
	[InlineData("out of time")]
	[InlineData("click pause")]
	public void NoDriveNorReverseOnceTheLevelHasEndedOrPaused(string end)
	{
		Do("load 2", "frames 1", "touch gaz Stationary", "touch firen Stationary");
		if (end == "out of time")
			Game.timeLeft = 0;
		else
			Do(end);
		Do("frames 2");
		AssertWheels(0f, 50f);
	}

	[Fact]
	public void ClearedLevelHoldsFullBrake()
	{
		// The car is moved into the garage and the trailer onto trailerSpot.
		Do("load 2", "frames 1", "touch gaz Stationary", "move car 0 0 20", "move trailer 10 0 20", "frames 3");
		AssertWheels(0f, 100f);
	}

	[Fact]
	public void WheelMeshSitsOnTheGroundTurnsAndSpins()
	{
		Do("load 2", "frames 1");
		Transform mesh = GameObject.Find("frontRightWheel").transform;
		Assert.Equal(0.4f + 0.35f, mesh.position.y, 3);
		WheelCollider w = Get<WheelCollider>("frontRight");
		w.steerAngle = 30;
		w.rpm = 100;
		Do("frames 2");
		// 100 rpm is 600 degrees a second, or 12 degrees per 0.02 frame.
		Vector3 expected = Quaternion.Euler(100 * 6 * 0.02f, 30, 0) * Vector3.forward;
		Assert.Equal(0, (mesh.forward - expected).magnitude, 3);
		Do("move ground 0 -50 0", "frames 1");
		Assert.Equal(0.5f - 0.2f - 0.15f, mesh.position.y, 3);
	}
}
