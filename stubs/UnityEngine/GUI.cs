// Stand-in for the Unity engine: the immediate-mode GUI, screen, textures and resources. It renders
// nothing: each button and texture is recorded for the host, and a button answers the host's click.
using System;
using System.IO;

namespace UnityEngine
{
	public static class GUI
	{
		internal static readonly GUISkin defaultSkin = new GUISkin();
		public static GUISkin skin = defaultSkin;
		/// <summary>
		/// This is never read: draws are recorded in call order, where Unity orders them by depth.
		/// </summary>
		public static int depth;

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, skin.button);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.Draw("Button", position, text, null, style);
			var c = Host.click;
			// True when this frame's host click lies inside the rect, with the left and top edges
			// included; Unity answers true on the mouse release inside it.
			return c != null && c[0] >= position.x && c[0] < position.x + position.width && c[1] >= position.y && c[1] < position.y + position.height;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Host.Draw("DrawTexture", position, null, image, null);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle horizontalSlider = new GUIStyle { name = "horizontalSlider" };
		public GUIStyle horizontalSliderThumb = new GUIStyle { name = "horizontalSliderThumb" };
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedWidth, fixedHeight;

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			fontSize = other.fontSize;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3
	}

	public static class Screen
	{
		internal static bool constructing;
		static int w, h;

		public static int width { get { return Read(w); } internal set { w = value; } }
		public static int height { get { return Read(h); } internal set { h = value; } }
		public static ScreenOrientation orientation { get; internal set; }

		static int Read(int value)
		{
			if (constructing)
				throw new InvalidOperationException("Screen may not be read in a constructor or field initializer; read it in Start or later.");
			return value;
		}
	}

	public static class Resources
	{
		// A texture from Resources/<name>.png beside the build, with the image's size read from its header.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture { name = path, width = BigEndian(png, 16), height = BigEndian(png, 20) };
		}

		static int BigEndian(byte[] b, int i)
		{
			return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
		}
	}
}
