// Plays Unity's part for the game: builds a scene's objects for a scene index, sets their fields as
// the scene would, and runs frames on a script of commands read from stdin, one a line:
//   load N [spawned] | run S | key Escape | click X Y | screen | show NAME | move X Y Z | kill | hit N | score N
// move, kill, hit and score do the part of the player's controller and weapon, which are not in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static bool spawned, done, fresh;
	public static GameObject player;
	public static readonly List<GameObject> soldiers = new List<GameObject>();
	public static readonly List<TargetMSP> targets = new List<TargetMSP>();

	public static void Main()
	{
		Host.Reset(1280, 720, ScreenOrientation.LandscapeLeft);
		Host.sceneBuilder = Build;
		string line;
		while (!done && !Host.quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
				Command(words);
		}
		Host.Flush();
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "load":
				Load(int.Parse(w[1]), w.Length > 2 && w[2] == "spawned");
				break;
			case "run":
				fresh = false;
				Host.Run(Number(w[1]));
				break;
			case "key":
				Host.Press(Enum.Parse<KeyCode>(w[1]));
				break;
			case "click":
				Host.Click(Number(w[1]), Number(w[2]));
				break;
			case "screen":
				Host.Flush();
				foreach (var d in Host.drawn)
					Console.WriteLine("  " + d);
				break;
			case "show":
				Host.Flush();
				var name = string.Join(" ", w.Skip(1));
				var found = GameObject.Find(name);
				Console.WriteLine(found ? name + " at " + found.transform.position + " turned " + found.transform.eulerAngles : "There is no active object named " + name + ".");
				break;
			case "move":
				player.transform.position = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
				break;
			case "kill":
				foreach (var s in soldiers)
					s.SetActive(false);
				break;
			case "hit":
				for (int i = 0; i < int.Parse(w[1]); i++)
					foreach (var t in targets)
						t.Hit(1);
				break;
			case "score":
				// The level's Start zeroes the score, so a level that has run no frame yet runs one first.
				if (fresh)
					Host.Step();
				GamePlay.score = int.Parse(w[1]);
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	// As Unity does at launch; a spawned level's player is instantiated, so it is named "Player(Clone)".
	public static void Load(int scene, bool spawnedPlayer)
	{
		spawned = spawnedPlayer;
		Host.Load(scene);
	}

	public static void Build(int scene)
	{
		fresh = true;
		soldiers.Clear();
		targets.Clear();
		if (scene == 0)
		{
			Add<menustart>("menustart").backgroundTexture = Blank("backgroundTexture");
			Add<menu>("menu");
			var quit = Add<QuitOverlay>("QuitOverlay");
			quit.quit = Blank("quit");
			quit.skins = Skin();
			Add<StartAppBackPlugin>("StartAppBackPlugin");
		}
		else if (scene == 1)
			Add<StartAppBanners>("StartAppBanners");
		else if (scene >= 3 && scene <= 17)
			Level(scene - 2);
		else
		{
			Host.Flush();
			Console.WriteLine("The example has no scene " + scene + ".");
			done = true;
		}
	}

	static void Level(int level)
	{
		player = new GameObject(spawned ? "Player(Clone)" : "Player") { tag = "Player" };
		player.AddComponent<CapsuleCollider>();
		var fps = player.AddComponent<MSPFps>();
		var game = Add<GamePlay>("GamePlay");
		game.guiSkin = Skin();
		game.fpsController = fps;
		game.unityad = new GameObject("unityad");
		game.shootTex = Blank("shootTex");
		Add<Terrain>("Terrain");
		var collection = new GameObject("zombieCollection");
		for (int i = 0; i < 3; i++)
		{
			var s = new GameObject("Soldier " + i);
			float angle = i * 2.1f, distance = 20 + 10 * i;
			s.transform.position = new Vector3(MathF.Sin(angle) * distance, 0, MathF.Cos(angle) * distance);
			Host.Parent(s, collection);
			var animation = s.AddComponent<Animation>();
			s.AddComponent<Rigidbody>();
			s.AddComponent<AudioSource>();
			s.AddComponent<CapsuleCollider>();
			var soldier = s.AddComponent(spawned ? "MarineTroopHitDownToRun1" : "MarineTroopHitDownToRun");
			Set(soldier, "model", s.transform);
			Set(soldier, "zombieForDist", s.transform);
			Set(soldier, "zombieAttack1", new AudioClip { name = "zombieAttack1" });
			foreach (var field in new[] { "moveAnim", "attackAnim", "reloads", "idleAnim" })
			{
				var clip = new AnimationClip { name = field };
				Host.AddClip(animation, clip, 1);
				Set(soldier, field, clip);
			}
			soldiers.Add(s);
		}
		if (level != 9)
		{
			var fire = new GameObject("PlayerFire").AddComponent("PlayerFire" + level);
			Set(fire, "zombieCollection", collection);
			Set(fire, "fps", fps);
			Set(fire, "levelClear", Blank("levelClear"));
			Set(fire, "gameCleardSkin", Skin());
		}
		Add<TargetSocle>("TargetSocle").transform.position = new Vector3(8, 0, 1);
		var target = Add<TargetMSP>("TargetMSP");
		target.transform.position = new Vector3(8, 0, 0);
		targets.Add(target);
		Add<simpleRotate>("simpleRotate");
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static Texture Blank(string name)
	{
		return new Texture { name = name, width = 64, height = 64 };
	}

	public static GUISkin Skin()
	{
		return new GUISkin { customStyles = Enumerable.Range(0, 22).Select(i => new GUIStyle { name = "custom " + i }).ToArray() };
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
