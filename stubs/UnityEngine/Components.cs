// Engine stand-in, not the engine: the built-in components this project's scripts touch. Nothing is
// drawn or played; each keeps what it is given, so a host can read it.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.camera;
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>The ray from this camera through a point in pixels, (0, 0) at the bottom left of the screen.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			var view = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * view);
		}
	}

	public sealed class Light : Behaviour
	{
		public float range = 10;
	}

	public sealed class AudioSource : Behaviour
	{
		float level = 1;

		/// <summary>Held between 0 and 1.</summary>
		public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public sealed class AudioListener : Behaviour { }

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class Material : Object { }

	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}
}
