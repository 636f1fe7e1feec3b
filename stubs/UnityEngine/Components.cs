// Stand-in for the Unity engine: not Unity; only what the game's scripts call.
// Renderers, materials, textures, colliders, cameras, animations and sound, holding the state the game sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		private Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			return offsets.TryGetValue(propertyName, out Vector2 offset) ? offset : new Vector2(0, 0);
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			scales[propertyName] = scale;
		}

		public Vector2 GetTextureScale(string propertyName)
		{
			return scales.TryGetValue(propertyName, out Vector2 scale) ? scale : new Vector2(1, 1);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	/// <summary>A plain projection: screen points are relative to the camera's position.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The camera on the object named "Main Camera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.Find("Main Camera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position - transform.position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position + transform.position;
		}
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public float time;
		public float length = 1;
	}

	/// <summary>A clip plays from 0 to its length, set by the scene, advanced by scaled time.</summary>
	public class Animation : Behaviour
	{
		[SerializeField]
		private AnimationState[] states = new AnimationState[0];
		[SerializeField]
		private string playing;

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState state in states)
				{
					if (state.name == name)
						return state;
				}
				AnimationState added = new AnimationState { name = name };
				states = new List<AnimationState>(states) { added }.ToArray();
				return added;
			}
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		public void Play(string name)
		{
			this[name].time = 0;
			playing = name;
		}

		internal void Advance(float deltaTime)
		{
			if (playing == null)
				return;
			AnimationState state = this[playing];
			state.time += deltaTime;
			if (state.time >= state.length)
				playing = null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}
}
