/*
 * Drive the in-game HUD, sound setting, pause menu and game-over screen through the host, then
 * check what the last frame drew, the lines logged and the prefs file. The tests share the static
 * GamePlay fields, the Program objects and PlayerPrefs.txt, so test parallelization is turned off
 * for the assembly.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GamePlayTests
{
	[Fact]
	public void HudDrawsPauseButtonAndHealthBarThatNarrowsWithHealth()
	{
		// Builds the HUD by hand instead of through Scene.Load, so it clears the prefs file and
		// resets the 1280x720 landscape host itself.
		File.Delete("PlayerPrefs.txt");
		Host.Reset(1280, 720, ScreenOrientation.LandscapeLeft);
		var game = new GameObject("GamePlay").AddComponent<GamePlay>();
		game.guiSkin = Program.Skin();
		game.fpsController = new GameObject("Player").AddComponent<MSPFps>();
		game.shootTex = new Texture { name = "shootTex" };
		Host.Step();
		Assert.NotNull(Scene.Find("custom 20"));
		// At a screen height of 720 the full bar is 720 * 0.332 / 1.23, about 194.34 pixels;
		// setting health to 5000 must give exactly half of it.
		float full = 720 * 0.332f / 1.23f;
		Assert.Equal(full, Scene.Find("clockFG").rect.width, 3);
		GamePlay.playerHealth = 5000;
		Host.Step();
		Assert.Equal(full / 2, Scene.Find("clockFG").rect.width, 3);
	}

	[Fact]
	public void SoundOffMutesAndAMissingKeyTurnsSoundOn()
	{
		Scene.Load(3);
		PlayerPrefs.SetString("SoundOn", "False");
		Host.Step();
		Assert.Equal(0, AudioListener.volume);
		Scene.Load(3);
		// Scene.Load deleted the prefs file, so SoundOn is missing here; zeroing the volume first
		// shows that the step raises it to 1 rather than leaving it alone.
		AudioListener.volume = 0;
		Host.Step();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void EscapeOrPauseButtonPausesWithOneAdmobAdEachPause()
	{
		Scene.Load(3);
		var fps = Program.player.GetComponent<MSPFps>();
		Host.Step();
		Host.Press(KeyCode.Escape);
		Host.Run(1);
		Assert.Equal(0, Time.timeScale);
		Assert.False(fps.enabled);
		Assert.NotNull(Scene.Find("paused"));
		Assert.Equal(1, Scene.Count("Admanager: AdMob full-screen ad shown"));
		Assert.Equal(1, Scene.Count("Admanager: AdMob full-screen ad loaded"));
		Scene.Click("custom 17");
		Assert.Equal(1, Time.timeScale);
		Assert.True(fps.enabled);
		// Scene.Find reads only the last frame drawn, so one more step gives a frame of the
		// resumed game before its pause button is looked up.
		Host.Step();
		Scene.Click("custom 20");
		Host.Run(1);
		Assert.Equal(0, Time.timeScale);
		Assert.False(fps.enabled);
		Assert.Equal(2, Scene.Count("Admanager: AdMob full-screen ad shown"));
	}

	[Fact]
	public void PauseRestartShowsSpinnerAndReloadsAndMenuLoadsSceneZero()
	{
		Scene.Load(4);
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Scene.Click("custom 18");
		Assert.Equal(1, Scene.Count("Handheld.StartActivityIndicator"));
		Assert.Equal(1, Scene.Count("LoadLevel 4"));
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Scene.Click("custom 19");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverShowsOneHeyzapAdAndSavesOnlyABetterScore()
	{
		Scene.Load(3);
		PlayerPrefs.SetInt("bestScore", 5);
		Host.Step();
		GamePlay.score = 7;
		Host.Run(15);
		Assert.True(GamePlay.playerHealth <= 0);
		Assert.False(Program.player.GetComponent<MSPFps>().enabled);
		Assert.NotNull(Scene.Find("gameover"));
		Assert.Equal(1, Scene.Count("Admanager: Heyzap interstitial shown"));
		Assert.Contains("bestScore=7", File.ReadAllLines("PlayerPrefs.txt"));
		GamePlay.score = 3;
		Host.Step();
		Assert.Contains("bestScore=7", File.ReadAllLines("PlayerPrefs.txt"));
		Scene.Click("custom 18");
		Assert.Equal(1, Scene.Count("LoadLevel 3"));
		Assert.Equal(3, Application.loadedLevel);
		Host.Step();
		// Setting health straight to zero after the reload reaches the game-over screen again
		// without waiting for soldiers.
		GamePlay.playerHealth = 0;
		Host.Step();
		Scene.Click("custom 19");
		Assert.Equal(0, Application.loadedLevel);
	}
}
