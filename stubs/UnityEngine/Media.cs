// Stand-in for Unity's Animation, Animator (declared only), AudioSource and AudioClip, Renderer, Material, Texture and Resources.
// Clips are blank placeholders with a name and a length; AudioSource.Play prints "sound CLIP".
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Animator : Behaviour { }

	public class AnimationState
	{
		public float length;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		/// <summary>The clip now playing, or null.</summary>
		public string playing { get; private set; }

		public void AddClip(string clip, float length) => clips[clip] = new AnimationState { length = length };

		public AnimationState this[string clip] => clips.TryGetValue(clip, out AnimationState state) ? state : null;

		public bool Play(string clip)
		{
			if (!clips.ContainsKey(clip))
			{
				Debug.Log("Animation " + clip + " not found on " + name);
				return false;
			}
			playing = clip;
			return true;
		}

		public void Blend(string clip) => Play(clip);
		public void Stop() => playing = null;
		public bool IsPlaying(string clip) => playing == clip;
	}

	public class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1;
		bool started;
		double startedAt;

		public bool isPlaying => started && (loop || Engine.realTime < startedAt + clip.length);

		public void Play()
		{
			if (clip == null) return;
			Console.WriteLine("sound " + clip.name);
			started = true;
			startedAt = Engine.realTime;
		}

		public void Stop() => started = false;
	}

	public class Texture : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>Loads from the Resources folder shipped beside the game; null where the file is missing.</summary>
	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Texture));

		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0;
			return found ? new Texture { name = path } : null;
		}
	}
}
