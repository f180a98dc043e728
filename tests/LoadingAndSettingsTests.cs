using UnityEngine;
using Xunit;

public class LoadingAndSettingsTests
{
	[Fact]
	public void LoadingScreensShowBlackAndLoadingTextThenLoadTheirSceneOnTheSixthGuiCall()
	{
		Loads<InterimArenaLiteScript>("ArenaLite");
		Loads<InterimMainMenuLiteScript>("MainMenuLite");
		Loads<InterimStuntSelectScript>("StuntSelectNew");
	}

	[Fact]
	public void SettingsFadesInAndMainMenuButtonFadesOutOnceAndLoadsMainMenu()
	{
		Scene.New(2048, 1536);
		SettingsScript settings = Scene.Add<SettingsScript>();
		Host.Frame(0.05f);
		Assert.Contains(Host.guiCalls, c => c.texture == settings.blackout && c.color.a > 0.9f);
		Host.Frames(30, 0.05f);
		Assert.False(Scene.Drew(settings.blackout));

		// The button is at (40, 40) to (280, 200) on this screen: the tap is inside it only as scaled.
		// A second tap halfway does not restart the fade-out of about 25 steps.
		Scene.TapGui(250, 180);
		Host.Frames(10, 0.05f);
		Scene.TapGui(250, 180);
		Host.Frames(10, 0.05f);
		Assert.Empty(Host.levelsLoaded);
		Assert.False(Scene.Drew(settings.loadingText));
		Assert.Equal("MainMenu", Scene.RunUntilLoad(8));
		Assert.True(Scene.Drew(settings.loadingText));
		Assert.Contains(Host.guiCalls, c => c.texture == settings.blackout && c.color.a > 0.99f);
	}

	// One loading scene: five GUI calls of black screen and loading text, then the load on the sixth.
	static void Loads<T>(string level) where T : Component, new()
	{
		Scene.New();
		Scene.Add<T>();
		Host.Frames(5);
		Assert.Empty(Host.levelsLoaded);
		Assert.Contains(Host.guiCalls, c => c.texture.name == "blackout" && c.rect.width == 1024 && c.rect.height == 768);
		Assert.Contains(Host.guiCalls, c => c.texture.name == "loadingText");
		Host.Frame();
		Assert.Equal(level, Assert.Single(Host.levelsLoaded));
	}
}
