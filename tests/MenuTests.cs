/*
 * Check the splash screen, main menu, quit dialog, back-key ad and banner screen, mostly at the
 * 1280x720 landscape size that Scene.Load sets.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashCoversTheScreenThenRequestsUnityAdsAndLoadsSceneOneAfterFiveSeconds()
	{
		Scene.Load(0);
		// Zeroing time first shows that the splash's first step sets the time scale back to 1.
		Time.timeScale = 0;
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Rect(0, 0, 1280, 720), Scene.Find("backgroundTexture").rect);
		// Unity calls OnGUI more than once a frame, for layout and then repaint.
		var splash = GameObject.Find("menustart").GetComponent<menustart>();
		// An extra OnGUI call must still lead to only one ad request and one level load by the
		// five-second mark.
		typeof(menustart).GetMethod("OnGUI", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(splash, null);
		Host.Run(4.9f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Scene.Count("Admanager: Unity Ads video requested"));
		Host.Run(0.2f);
		Assert.Equal(1, Scene.Count("Admanager: Unity Ads video requested"));
		Assert.Equal(1, Scene.Count("LoadLevel 1"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PlayLoadsSceneOneAndAClickBesideItDoesNothing()
	{
		Scene.Load(0);
		Host.Step();
		// One tenth of the 1280x720 screen on each axis; the click at (300, 400) falls outside it.
		Assert.Equal(new Rect(128, 72, 128, 72), Scene.Find("button").rect);
		Host.Click(300, 400);
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
		Scene.Click("button");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void QuitDialogOpensByEscapeOrCornerButtonAndQuitsOrCloses()
	{
		Scene.Load(0);
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.NotNull(Scene.Find("quit"));
		Scene.Click("custom 8");
		Host.Step();
		Assert.Null(Scene.Find("quit"));
		Scene.Click("custom 0");
		Assert.NotNull(Scene.Find("quit"));
		Assert.False(Host.quit);
		Scene.Click("custom 7");
		Assert.True(Host.quit);
		Host.Step();
		Assert.Null(Scene.Find("quit"));
	}

	[Fact]
	public void BackKeyShowsTheStartAppAdFirstAndQuitsNext()
	{
		Scene.Load(0);
		Host.Step();
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.Equal(1, Scene.Count("StartApp: back ad shown for StartAppBackPlugin"));
		Assert.False(Host.quit);
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.True(Host.quit);
	}

	[Fact]
	public void BannerScreenShowsTwoBannersAndBackRemovesThemAndLoadsSceneZero()
	{
		foreach (bool click in new[] { true, false })
		{
			Scene.Load(1);
			Host.Step();
			Assert.Equal(1, Scene.Count("StartApp: STANDARD banner shown at BOTTOM"));
			Assert.Equal(1, Scene.Count("StartApp: THREED banner shown at TOP"));
			var back = Scene.Find("button");
			// Full width, a fifth of the 720 height, with its top at 288 so it is centred
			// vertically.
			Assert.Equal(new Rect(0, 288, 1280, 144), back.rect);
			Assert.Equal(60, back.style.fontSize);
			if (click)
				Scene.Click("button");
			else
			{
				Host.Press(KeyCode.Escape);
				// The Escape path runs two steps' worth of time before the banners and scene are
				// checked.
				Host.Run(2 * Host.step);
			}
			Assert.Equal(1, Scene.Count("StartApp: STANDARD banner removed from BOTTOM"));
			Assert.Equal(1, Scene.Count("StartApp: THREED banner removed from TOP"));
			Assert.Equal(0, Application.loadedLevel);
		}
		Host.Reset(600, 1280, ScreenOrientation.Portrait);
		// Program.Load is called directly because Scene.Load would reset the host to landscape; at
		// 600x1280 portrait the font size must be 50 rather than 60.
		Program.Load(1, false);
		Host.Step();
		Assert.Equal(50, Scene.Find("button").style.fontSize);
	}
}
