// Stand-in for the Unity engine: audio, animation, rigidbodies, a flat terrain, colliders and raycasts.
// Nothing sounds or animates: audio prints a line a call (ending " (muted)" at volume 0), and an Animation keeps which clip plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;

		public void Play()
		{
			Say("Play", clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Say("PlayOneShot", clip);
		}

		void Say(string call, AudioClip played)
		{
			Debug.Log("AudioSource." + call + " " + (played ? played.name : "null") + " on " + gameObject.name + (AudioListener.volume == 0 ? " (muted)" : ""));
		}
	}

	public class AnimationClip : Object
	{
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
		public float length;
	}

	public class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		// Null for a clip the Animation does not hold.
		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out var state) ? state : null; }
		}

		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation))
				return false;
			playing = animation;
			return true;
		}

		public void Stop(string name)
		{
			if (playing == name)
				playing = null;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePosition = 14,
		FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool useGravity = true;

		public Vector3 position
		{
			get { return transform.position; }
		}

		// Moves at once, unless the constraints freeze position.
		public void MovePosition(Vector3 position)
		{
			if ((constraints & RigidbodyConstraints.FreezePosition) == 0)
				transform.position = position;
		}
	}

	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain
		{
			get
			{
				return Host.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Terrain>()).FirstOrDefault(t => t);
			}
		}

		// Flat: the ground is at height 0 everywhere.
		public float SampleHeight(Vector3 worldPosition)
		{
			return 0;
		}
	}

	// Each collider is a sphere of its radius around its object.
	public class Collider : Component
	{
		internal float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest active collider along the ray, skipping any that holds the ray's start.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			var d = direction * (1 / direction.magnitude);
			float nearest = float.MaxValue;
			foreach (var g in Host.objects)
				if (g.activeInHierarchy)
					foreach (var c in g.components)
					{
						var collider = c as Collider;
						if (collider == null)
							continue;
						var centre = c.transform.position;
						var toCentre = centre - origin;
						float along = Vector3.Dot(toCentre, d), r = collider.radius, miss = Vector3.Dot(toCentre, toCentre) - along * along;
						if (toCentre.magnitude <= r || along < 0 || miss > r * r)
							continue;
						float at = along - MathF.Sqrt(r * r - miss);
						if (at < nearest)
						{
							nearest = at;
							hitInfo.point = origin + d * at;
							hitInfo.normal = (hitInfo.point - centre) * (1 / r);
							hitInfo.transform = c.transform;
						}
					}
			return nearest < float.MaxValue;
		}
	}
}
