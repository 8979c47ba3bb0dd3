// Stand-in for the Unity engine (not Unity): sound, animation, text and sprites as plain state,
// and gizmo lines written to the log. Nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip shot) { }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		/// <summary>The name of the clip last played, or null.</summary>
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public bool isPlaying { get { return playing != null; } }
		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }
		public void AddClip(AnimationClip clip, string name) { states[name] = new AnimationState { length = clip.length }; }
		public void Play() { playing = clip.name; }
		public void Play(string name) { playing = name; }
		public void CrossFade(string name, float fadeLength) { playing = name; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { Debug.Log("Gizmos.DrawLine " + from + " " + to); }
	}
}
