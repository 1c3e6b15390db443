// Stand-in for the Unity engine: the host's side. It steps frames (Start, Update, OnGUI, then due
// coroutines, invokes and destroys), takes keys and clicks, loads scenes through the host's scene
// builder, keeps what the last frame drew and collapses repeated log lines as the Unity console does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Drawn
	{
		public string kind, text;
		public Rect rect;
		public Texture texture;
		public GUIStyle style;

		public override string ToString()
		{
			return kind + " " + rect + (kind == "Button" ? " \"" + text + "\" " + style.name : " " + (texture == null ? "null" : texture.name));
		}
	}

	public static class Host
	{
		class Wait
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public GameObject destroy;
			public double at;
			public int frame;
		}

		public const float step = 1f / 60;
		public static Action<int> sceneBuilder;
		public static List<Drawn> drawn = new List<Drawn>();
		public static readonly List<string> log = new List<string>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static float[] click;
		internal static int? nextLevel;
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static float[] nextClick;
		static readonly List<Wait> waits = new List<Wait>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double now;
		static int frame, repeats;
		static string last;

		// Starts afresh: no objects, time 0 at scale 1, no input, the prefs file read again.
		public static void Reset(int width, int height, ScreenOrientation orientation)
		{
			objects.Clear();
			waits.Clear();
			log.Clear();
			drawn = new List<Drawn>();
			down.Clear();
			up.Clear();
			pressed.Clear();
			click = nextClick = null;
			nextLevel = null;
			quit = false;
			now = frame = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.prefs = null;
			Random.rng = new System.Random(0);
			Screen.width = width;
			Screen.height = height;
			Screen.orientation = orientation;
		}

		// Loads scene n at once, as at launch; Application.LoadLevel lands here at the end of a frame.
		public static void Load(int n)
		{
			objects.Clear();
			waits.Clear();
			Application.loadedLevel = n;
			if (sceneBuilder != null)
				sceneBuilder(n);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step) && !quit; i++)
				Step();
		}

		public static void Step()
		{
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			frame++;
			up = down;
			down = pressed;
			pressed = new HashSet<KeyCode>();
			click = nextClick;
			nextClick = null;
			foreach (var m in Live())
				if (!m.started)
				{
					m.started = true;
					Call(m, "Start", false);
				}
			foreach (var m in Live())
				Call(m, "Update", false);
			drawn = new List<Drawn>();
			foreach (var m in Live())
			{
				GUI.skin = GUI.defaultSkin;
				Call(m, "OnGUI", false);
			}
			// Coroutines and invokes resume only after every OnGUI, so what they change shows in
			// the next frame's GUI; Unity resumes a WaitForSeconds coroutine after Update and
			// before OnGUI.
			foreach (var w in waits.ToArray())
				if (w.frame < frame && now >= w.at - 1e-4 && waits.Remove(w))
				{
					if (w.destroy != null)
					{
						// Only this object leaves the scene list: its children stay live and keep
						// their waits, unlike Unity, which destroys the children with it.
						objects.Remove(w.destroy);
						waits.RemoveAll(x => x.owner != null && x.owner.gameObject == w.destroy);
					}
					else if (w.routine != null)
						Resume(w.owner, w.routine);
					else
						Call(w.owner, w.method, true);
				}
			if (nextLevel is int n)
			{
				nextLevel = null;
				Load(n);
			}
		}

		// A key is down in the next frame and up in the one after.
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		// A click at a pixel, top-left origin, in the next frame.
		public static void Click(float x, float y)
		{
			nextClick = new[] { x, y };
		}

		public static void Parent(GameObject child, GameObject parent)
		{
			child.transform.parent = parent.transform;
			parent.transform.children.Add(child.transform);
		}

		public static void AddClip(Animation animation, AnimationClip clip, float length)
		{
			animation.states[clip.name] = new AnimationState { length = length };
		}

		public static void Flush()
		{
			if (last != null)
				Console.WriteLine(repeats > 1 ? last + " (x" + repeats + ")" : last);
			last = null;
		}

		internal static void Print(string line)
		{
			log.Add(line);
			if (line == last)
			{
				repeats++;
				return;
			}
			Flush();
			last = line;
			repeats = 1;
		}

		internal static void Draw(string kind, Rect rect, string text, Texture texture, GUIStyle style)
		{
			drawn.Add(new Drawn { kind = kind, rect = rect, text = text, texture = texture, style = style });
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				var wait = routine.Current as WaitForSeconds;
				waits.Add(new Wait { owner = owner, routine = routine, frame = frame, at = now + (wait == null ? 0 : wait.seconds) });
			}
		}

		internal static void Later(MonoBehaviour owner, string method, float seconds)
		{
			waits.Add(new Wait { owner = owner, method = method, frame = frame, at = now + seconds });
		}

		internal static void Later(GameObject destroy, float seconds)
		{
			waits.Add(new Wait { destroy = destroy, frame = frame, at = now + seconds });
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
		}

		static void Call(object target, string name, bool invoked)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
			{
				if (invoked)
					Debug.Log("Invoke: " + target.GetType().Name + " has no method " + name);
				return;
			}
			try
			{
				// An IEnumerator Start only builds its iterator here and runs none of its body,
				// where Unity runs it as a coroutine.
				method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
