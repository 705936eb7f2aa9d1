/*
 * Checks the start menu through Play's commands: the mode icons load their scenes, the help pager
 * moves back and forth, and mute, the store link, Escape and font scaling work. Each test calls
 * Start first to get a fresh start with prefs of its own.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void ArcadeAndClassicIconsLoadTheirScenes()
	{
		Start();
		string shown = Run("click iconArcade");
		Assert.Contains("label LOADING...", shown);
		Assert.Contains("scene 1", shown);
		Start();
		Assert.Contains("scene 2", Run("click iconClassic"));
	}

	[Fact]
	public void HelpStepsThroughEightPages()
	{
		Start();
		Assert.Contains("label THIS IS YOU", Run("click iconHelp"));
		// The first help page has no Back button.
		Assert.DoesNotContain("iconBack", Gui());
		Run("click iconNext", "click iconNext");
		Assert.Contains("label BUT WATCH OUT", Gui());
		Assert.Contains("label THIS IS YOUR FOOD", Run("click iconBack"));
		Run("click iconQuit");
		Assert.Contains("button iconArcade", Gui());

		Run("click iconHelp");
		for (int page = 2; page <= 8; page++)
			Run("click iconNext");
		Assert.Contains("label MMM... BACON", Gui());
		// The last page has no Next button, and a second Quit button takes its place.
		Assert.DoesNotContain("iconNext", Gui());
		// The Next slot is the second iconQuit on the last page.
		Run("click iconQuit 2");
		Assert.Contains("button iconArcade", Gui());
	}

	[Fact]
	public void MuteIsKeptAcrossStartsAndIntoTheGame()
	{
		Start();
		Run("click iconMute");
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("button iconAudio", Gui());

		// Clearing the static by hand shows that the next start reads mute back from the kept
		// prefs.
		SoundController.muted = false;
		Start(keepPrefs: true);
		Assert.Contains("button iconAudio", Run("frames 1"));
		Assert.True(SoundController.muted);
		// Mute holds in the arcade scene, where Escape shows the pause panel with the audio icon.
		Run("click iconArcade", "frames 3", "key Escape");
		Assert.Contains("button iconAudio", Gui());

		Start(keepPrefs: true);
		string shown = Run("click iconAudio");
		Assert.Contains("sound unmutedSound", shown);
		Assert.Equal(1, AudioListener.volume);
		Start(keepPrefs: true);
		Assert.Contains("button iconMute", Gui());
	}

	[Fact]
	public void MoreOpensTheStoreAndEscapeQuits()
	{
		Start();
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games", Run("click iconMore"));
		Assert.Contains("quit", Run("key Escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FontSizesFollowDpiOrTheWidthFallbacks()
	{
		// dpi 434 doubles, under 480 px scales by 0.75, from 1080 px by 1.75, between keeps.
		foreach ((float dpi, int width, float scale) in new[] { (434f, 960, 2f), (0f, 400, 0.75f), (0f, 1080, 1.75f), (0f, 960, 1f) })
		{
			Start();
			Screen.dpi = dpi;
			Screen.width = width;
			// The start runs again after the screen values change, so the menu sizes its fonts
			// from them; at dpi 434 a base of 42 becomes 84.
			Runner.Begin();
			Menu menu = Get<Menu>("Menu");
			Assert.Equal((int)(42 * scale), menu.helpSkin.customStyles[0].fontSize);
			Assert.Equal((int)(50 * scale), menu.mainMenuSkin.customStyles[0].fontSize);
			Run("click iconArcade", "frames 3");
			GUIController gui = Get<GUIController>("ScriptHolder");
			Assert.Equal((int)(26 * scale), gui.menuSkin.label.fontSize);
			Assert.Equal((int)(24 * scale), gui.menuSkin.customStyles[5].fontSize);
			Assert.Equal((int)(40 * scale), Get<GUIText>("ScoreText").fontSize);
			// Goes back to the start menu so that the classic scene is sized from the same screen.
			Runner.Begin();
			Run("click iconClassic", "frames 3");
			Assert.Equal((int)(12 * scale), Get<Buttons>("ScriptHolder").buttonSkin.label.fontSize);
			Assert.Equal((int)(30 * scale), Get<HSController>("ScriptHolder").menuSkin.customStyles[3].fontSize);
		}
	}
}
