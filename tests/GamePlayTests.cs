using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GamePlayTests
{
	[Fact]
	public void HudDrawsHealthBarAndPauseButton()
	{
		File.Delete("PlayerPrefs.txt");
		Host.Reset(1280, 720, ScreenOrientation.LandscapeLeft);
		var skin = new GUISkin { customStyles = Enumerable.Range(0, 22).Select(i => new GUIStyle { name = "custom " + i }).ToArray() };
		var game = new GameObject("GamePlay").AddComponent<GamePlay>();
		game.guiSkin = skin;
		game.fpsController = new GameObject("Player").AddComponent<MSPFps>();
		Host.Run(0.1f);
		Assert.Contains(Host.drawn, d => d.texture != null && d.texture.name == "clockFG" && d.rect.width > 0);
		Assert.Contains(Host.drawn, d => d.kind == "Button" && d.style.name == "custom 20");
	}
}
