/*
 * Checks how the title script treats stored preferences on first and later launches, which splash
 * it draws, and which scene it loads afterwards.
 */
using UnityEngine;
using Xunit;

public class TitleScreenTests
{
	[Fact]
	public void FirstLaunchStoresDefaultsShowsSplashForWidthAndLoadsMainMenu()
	{
		// On a 1136x640 screen the first frame stores the first-launch flag, sets CompletedFTUI to
		// 0, turns music and sound on and draws the matching splash.
		Scene.New(1136, 640);
		GUITitleScript title = Scene.Add<GUITitleScript>();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("01firstTimein20150608"));
		Assert.Equal(0, PlayerPrefs.GetInt("CompletedFTUI"));
		Assert.Equal(1, PlayerPrefs.GetInt("musicStatus"));
		Assert.Equal(1, PlayerPrefs.GetInt("sfxStatus"));
		Assert.True(Scene.Drew(title.splashTexture1136x640));
		// No load comes within 20 frames; MainMenu loads later, with the loading text drawn.
		Assert.Null(Scene.RunUntilLoad(20));
		Assert.Equal("MainMenu", Scene.RunUntilLoad());
		Assert.True(Scene.Drew(title.loadingText));
	}

	[Fact]
	public void LaterLaunchBeforeFtueForcesSoundOnAndLiteQualityLoadsInterimMenu()
	{
		Scene.New();
		PlayerPrefs.SetInt("01firstTimein20150608", 1);
		PlayerPrefs.SetInt("musicStatus", 0);
		PlayerPrefs.SetInt("qualityLevel", 1);
		Scene.Add<GUITitleScript>();
		Assert.Equal("InterimMainMenuLite", Scene.RunUntilLoad());
		Assert.Equal(1, PlayerPrefs.GetInt("musicStatus"));

		// With CompletedFTUI at 1, a stored musicStatus of 0 is kept, not forced back to 1.
		Scene.New();
		PlayerPrefs.SetInt("01firstTimein20150608", 1);
		PlayerPrefs.SetInt("CompletedFTUI", 1);
		PlayerPrefs.SetInt("musicStatus", 0);
		Scene.Add<GUITitleScript>();
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("musicStatus"));
	}
}
