// Stand-in for the Unity engine: sound, animation, meshes, textures, the camera, colliders and the navigation agent.
using System;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public enum AudioVelocityUpdateMode { Auto, Fixed, Dynamic }

	public class AudioClip : Object
	{
		public float length { get; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>
	/// Plays while its clip's length has not run out.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, bypassEffects, ignoreListenerVolume;
		public float volume = 1f, dopplerLevel = 1f;
		public AudioRolloffMode rolloffMode;
		public AudioVelocityUpdateMode velocityUpdateMode;

		private float startTime = float.NaN;

		public bool isPlaying => clip != null && (Time.time - startTime < clip.length || loop && !float.IsNaN(startTime));

		public void Play()
		{
			if (clip == null)
				return;
			startTime = Time.time;
			Console.WriteLine($"[audio] {clip.name}");
		}

		public void Stop() => startTime = float.NaN;
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Component
	{
		public void CrossFade(string animation)
		{
		}
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Texture : Object
	{
	}

	/// <summary>
	/// A plain orthographic view: orthographicSize world units from the middle to the top of the screen.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		private float PixelsPerUnit => Screen.height / (2f * orthographicSize);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.y * PixelsPerUnit, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) =>
			transform.position + new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
	}

	/// <summary>
	/// A sphere; a new overlap with another sends OnTriggerEnter to both objects.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	/// <summary>
	/// Moves its object straight to the destination at its speed.
	/// </summary>
	public class NavMeshAgent : Component
	{
		public float speed = 3.5f;

		private Vector3? destination;

		public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;

		public float remainingDistance => destination is Vector3 d ? Vector3.Distance(transform.position, d) : 0f;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public bool Warp(Vector3 newPosition)
		{
			transform.position = newPosition;
			destination = null;
			return true;
		}

		internal void Move(float seconds)
		{
			if (destination is not Vector3 d)
				return;
			float left = remainingDistance, step = speed * seconds;
			transform.position = step >= left ? d : transform.position + (d - transform.position) * (step / left);
		}
	}
}
