/*
 * Checks the menu, the level's audio button, the end screen and the cameras through printed GUI
 * lines, stored PlayerPrefs and AudioListener volume. The menu test mutes first and then starts
 * level 1, to see the stored setting carried into the level. The level test starts from a stored
 * mute instead.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu, the end screen, the cameras and the sound setting.</summary>
public class ScreenTests : Play
{
	[Fact]
	public void MenuMutesStoresTheSettingAndPlaysLevel1WithIt()
	{
		string menu = Do("load 0", "click audio", "frames 2");
		Assert.Contains("button audio \"\" audioOff", menu);
		Assert.Equal(0, PlayerPrefs.GetInt("GameSound"));
		string level = Do("click PLAY GAME", "frames 1", "frames 1");
		Assert.Contains("loaded scene 1 level1", level);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("button Audio \"\" audioOff", level);
	}

	[Fact]
	public void LevelAudioButtonUnmutesAStoredMuteOnAScreenTallerThanTheLayout()
	{
		// A stored 0 and a 1920 by 1200 screen replace the unmuted 1280 by 800 defaults that the
		// Play constructor sets.
		PlayerPrefs.SetInt("GameSound", 0);
		Screen.width = 1920;
		Screen.height = 1200;
		string level = Do("load 1", "click Audio", "frames 2");
		Assert.Contains("button Audio \"\" audioOn", level);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("GameSound"));
	}

	[Fact]
	public void EndScreenPlaysAgainFromLevel1()
	{
		string finish = Do("load finish", "frames 1");
		Assert.Contains("label - \"You got the treasure!\"", finish);
		Assert.Contains("loaded scene 1 level1", Do("click Play Again!", "frames 1"));
	}

	[Fact]
	public void PlatformCameraFollowsTheHeroAndDrawsTheLogo()
	{
		string finish = Do("load 3", "move hero 3 4 5", "frames 1", "show camera");
		// With the hero at (3, 4, 5), the camera has the same x, a y raised by 2, and a z of -10.
		Assert.Contains("camera at (3.00, 6.00, -10.00)", finish);
		Assert.Contains("texture - \"\" logo", finish);
	}

	[Fact]
	public void CameraButtonCyclesMainFrontLeftRightMain()
	{
		Do("load 1", "frames 1");
		foreach (string expected in new[] { "front", "left", "right", "main" })
		{
			Do("click Camera", "frames 1");
			// After each press, exactly one camera is enabled.
			foreach (string name in new[] { "main", "front", "left", "right" })
				Assert.Equal(name == expected, Get<Camera>(name).enabled);
		}
	}
}
