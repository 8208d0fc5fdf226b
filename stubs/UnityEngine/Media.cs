// Stand-in for the Unity engine's animation, audio and collider components, with only what the
// game's scripts and the start call. Nothing is drawn or heard: clips keep their time, sources
// keep what they played, and sphere colliders touch by distance.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float length, time, speed = 1f;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationState playing;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing != null && playing.name == name; }
		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, length = clip.length }); }
		public bool Play(string animation)
		{
			playing = this[animation];
			if (playing != null)
				playing.time = 0;
			return playing != null;
		}
		// With nothing drawn there is no blend to show, so a cross-fade switches at once.
		public void CrossFade(string animation) { Play(animation); }

		// The first clip plays by itself when the object starts.
		void Start()
		{
			if (playing == null && states.Count > 0)
				Play(states[0].name);
		}
		void Update()
		{
			if (playing == null)
				return;
			playing.time += Time.deltaTime * playing.speed;
			if (playing.wrapMode == WrapMode.Once && playing.time >= playing.length)
				playing = null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		// What Play and PlayOneShot played, in order, so a run can see it.
		public List<AudioClip> played = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
		// There is no ground here to stop a move, so nothing is grounded.
		public bool isGrounded { get { return false; } }
	}
}
