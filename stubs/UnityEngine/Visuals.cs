// Stand-in for UnityEngine: cameras, renderers, meshes, materials, textures, text assets, legacy Animation, audio, particles and colliders as stored values (no rendering, no sound).
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Runtime.objects.ToArray())
				{
					if (!go.m_destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera cam = go.GetComponent<Camera>();
						if (cam is not null && cam.enabled)
						{
							return cam;
						}
					}
				}
				return null;
			}
		}

		public float orthographicSize { get; set; } = 5f;

		static float aspect => (float)Screen.width / Screen.height;

		// Orthographic view straight down +z: the viewport spans 2 * orthographicSize world units vertically around the camera.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (position.y - 0.5f) * 2f * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, ((position.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, position.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public class Renderer : Component
	{
		Material m_material;

		public Material sharedMaterial
		{
			get => m_material;
			set => m_material = value;
		}

		// Like Unity, the first use of material gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (m_material is null || !ReferenceEquals(m_material.m_owner, this))
				{
					m_material = m_material is null ? new Material() : new Material(m_material);
					m_material.m_owner = this;
				}
				return m_material;
			}
			set => m_material = value;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		Mesh m_mesh;

		public Mesh mesh
		{
			get => m_mesh ??= new Mesh();
			set => m_mesh = value;
		}
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		Color[] m_colors = new Color[0];
		Color32[] m_colors32 = new Color32[0];
		Vector2[] m_uv = new Vector2[0];
		int[] m_triangles = new int[0];

		public Vector3[] vertices
		{
			get => (Vector3[])m_vertices.Clone();
			set => m_vertices = value ?? new Vector3[0];
		}

		public int vertexCount => m_vertices.Length;

		public Color[] colors
		{
			get => (Color[])m_colors.Clone();
			set => m_colors = value ?? new Color[0];
		}

		public Color32[] colors32
		{
			get => (Color32[])m_colors32.Clone();
			set => m_colors32 = value ?? new Color32[0];
		}

		public Vector2[] uv
		{
			get => (Vector2[])m_uv.Clone();
			set => m_uv = value ?? new Vector2[0];
		}

		public int[] triangles
		{
			get => (int[])m_triangles.Clone();
			set => m_triangles = value ?? new int[0];
		}

		public void Clear()
		{
			m_vertices = new Vector3[0];
			m_colors = new Color[0];
			m_colors32 = new Color32[0];
			m_uv = new Vector2[0];
			m_triangles = new int[0];
		}
	}

	public class Material : Object
	{
		internal Renderer m_owner;
		Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			m_floats = new Dictionary<string, float>(source.m_floats);
		}

		public Color color { get; set; } = Color.white;

		public Texture mainTexture { get; set; }

		public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);

		public void SetFloat(string name, float value) => m_floats[name] = value;
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		public TextAsset() : this(new byte[0])
		{
		}

		internal TextAsset(byte[] bytes)
		{
			m_bytes = bytes;
		}

		public byte[] bytes => (byte[])m_bytes.Clone();

		public string text
		{
			get
			{
				int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
			}
		}

		public override string ToString() => text;
	}

	public sealed class AudioClip : Object
	{
		// Art and sound are not shipped: a clip is blank, with no samples.
		public float length { get; private set; }
	}

	public sealed class AudioSource : Behaviour
	{
		float m_volume = 1f;
		bool m_playing;
		bool m_paused;
		double m_playStart;
		double m_oneShotEnd;

		public AudioClip clip { get; set; }

		public float volume
		{
			get => m_volume;
			set => m_volume = Mathf.Clamp01(value);
		}

		public bool loop { get; set; }

		// Playing until the clip's length has passed on the clock (a looping clip until stopped).
		public bool isPlaying => (m_playing && clip is not null && (loop || Runtime.time < m_playStart + clip.length)) || Runtime.time < m_oneShotEnd;

		/// <summary>
		/// Plays no sound; with a blank clip of length 0, a clip that does not loop stops counting
		/// as playing at once.
		/// </summary>
		public void Play()
		{
			m_playing = true;
			m_paused = false;
			m_playStart = Runtime.time;
		}

		public void Stop()
		{
			m_playing = false;
			m_paused = false;
			m_oneShotEnd = 0;
		}

		// While paused, m_playStart holds the time already played.
		public void Pause()
		{
			if (m_playing)
			{
				m_playing = false;
				m_paused = true;
				m_playStart = Runtime.time - m_playStart;
			}
		}

		public void UnPause()
		{
			if (m_paused)
			{
				m_paused = false;
				m_playing = true;
				m_playStart = Runtime.time - m_playStart;
			}
		}

		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

		/// <summary>
		/// volumeScale is ignored; a blank clip of length 0 leaves m_oneShotEnd at the current time
		/// or earlier, so the one-shot never counts as playing.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip is not null)
			{
				m_oneShotEnd = System.Math.Max(m_oneShotEnd, Runtime.time + clip.length);
			}
		}
	}

	public sealed class AnimationState
	{
		internal float m_length;
		internal string m_eventMethod;
	}

	// Legacy Animation with named clips; a clip may carry one event, sent to the GameObject when the clip ends.
	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_clips = new Dictionary<string, AnimationState>();
		List<AnimationState> m_queue = new List<AnimationState>();
		AnimationState m_current;
		double m_end;

		public void AddClipEvent(string clip, float length, string methodName)
		{
			m_clips[clip] = new AnimationState { m_length = length, m_eventMethod = methodName };
		}

		public bool Play(string animation)
		{
			if (!m_clips.TryGetValue(animation, out AnimationState state))
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			m_queue.Clear();
			Begin(state);
			return true;
		}

		public AnimationState PlayQueued(string animation)
		{
			if (!m_clips.TryGetValue(animation, out AnimationState state))
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return null;
			}
			if (m_current is null)
			{
				Begin(state);
			}
			else
			{
				m_queue.Add(state);
			}
			return state;
		}

		void Begin(AnimationState state)
		{
			m_current = state;
			m_end = Runtime.time + state.m_length;
			if (!Runtime.animations.Contains(this))
			{
				Runtime.animations.Add(this);
			}
		}

		// Called once per frame: ends the current clip when its time is up, sends its event, then starts the next queued clip.
		internal void Advance()
		{
			if (m_destroyed)
			{
				Runtime.animations.Remove(this);
				return;
			}
			if (m_current is null || !enabled || !gameObject.activeInHierarchy || Runtime.time < m_end - 1e-6)
			{
				return;
			}
			AnimationState done = m_current;
			double endedAt = m_end;
			m_current = null;
			if (m_queue.Count > 0)
			{
				m_current = m_queue[0];
				m_queue.RemoveAt(0);
				m_end = endedAt + m_current.m_length;
			}
			else
			{
				Runtime.animations.Remove(this);
			}
			if (!string.IsNullOrEmpty(done.m_eventMethod))
			{
				gameObject.SendMessage(done.m_eventMethod, null, SendMessageOptions.RequireReceiver);
			}
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		/// <summary>
		/// Empty in this stub, whereas Unity removes all live particles.
		/// </summary>
		public void Clear()
		{
		}
	}

	public sealed class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class BoxCollider : Collider
	{
	}
}
