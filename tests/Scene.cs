using System.IO;
using System.Linq;
using UnityEngine;

// Builds scenes as the example does, on a fresh engine and an empty prefs file.
static class Scene
{
	public static void Load(int scene, bool spawned = false)
	{
		File.Delete("PlayerPrefs.txt");
		Host.Reset(1280, 720, ScreenOrientation.LandscapeLeft);
		MarineTroopHitDownToRun.attack2 = false;
		Host.sceneBuilder = Program.Build;
		Program.Load(scene, spawned);
	}

	// What the last frame drew under a texture or style name, or null.
	public static Drawn Find(string name)
	{
		return Host.drawn.FirstOrDefault(d => (d.kind == "Button" ? d.style.name : d.texture.name) == name);
	}

	public static void Click(string style)
	{
		var r = Find(style).rect;
		Host.Click(r.x + 1, r.y + 1);
		Host.Step();
	}

	public static int Count(string line)
	{
		return Host.log.Count(l => l == line);
	}
}
