using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its own commands, as a player at the start would.</summary>
public abstract class Play
{
	protected Play()
	{
		Input.fingers.Clear();
		Input.keys.Clear();
		GUI.clicked = null;
		PlayerPrefs.SetInt("GameSound", 1);
		Screen.width = 1280;
		Screen.height = 800;
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected static string Do(params string[] commands)
	{
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		try
		{
			foreach (string c in commands)
				Program.Run(c);
		}
		finally
		{
			System.Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static int Count(string text, string part) => text.Split(part).Length - 1;
	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	protected static ParkingGame Game => Get<ParkingGame>("game");
	protected static WheelCollider[] Wheels => new[] { "frontRight", "frontLeft", "backRight", "backLeft" }.Select(Get<WheelCollider>).ToArray();

	protected static void AssertWheels(float motorTorque, float brakeTorque) => Assert.All(Wheels, w =>
	{
		Assert.Equal(motorTorque, w.motorTorque, 3);
		Assert.Equal(brakeTorque, w.brakeTorque, 3);
	});
}
