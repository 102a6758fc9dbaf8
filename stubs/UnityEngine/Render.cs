// Stand-in for the Unity engine (UnityEngine): Camera, Canvas, renderers, particles, materials, shaders, sprites (state only, nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_All = new List<Camera>();
		/// <summary>
		/// Unity's default orthographic size is 5, while this stub starts at 7.2.
		/// </summary>
		public float orthographicSize = 7.2f;

		public Camera()
		{
			s_All.Add(this);
		}
		// The first active, enabled camera of the scene.
		public static Camera main
		{
			// Unity also requires the MainCamera tag; this stub ignores tags.
			get
			{
				s_All.RemoveAll(c => c.m_Destroyed);
				foreach (Camera c in s_All)
				{
					if (c.m_GameObject != null && c.m_GameObject.m_Scene && c.isActiveAndEnabled)
					{
						return c;
					}
				}
				return null;
			}
		}
		// Screen pixels (origin bottom left) per world unit.
		float Scale { get { return Screen.height / (2f * orthographicSize); } }
		/// <summary>
		/// This stub always treats the camera as unrotated and orthographic. Unity also applies the
		/// camera's rotation and perspective projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / Scale + c.x, (p.y - Screen.height / 2f) / Scale + c.y, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * Scale + Screen.width / 2f, (w.y - c.y) * Scale + Screen.height / 2f, w.z - c.z);
		}
	}

	public class Canvas : Behaviour
	{
		public int sortingOrder;
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		static Material s_Default;
		// Like the engine's renderers, a renderer starts with the shared default material.
		[SerializeField] Material m_SharedMaterial = s_Default ?? (s_Default = new Material(Shader.Find("Sprites/Default")));
		[SerializeField] int m_SortingOrder;
		[System.NonSerialized] bool m_OwnMaterial;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
		public Material sharedMaterial
		{
			get { return m_SharedMaterial; }
			set
			{
				m_SharedMaterial = value;
				m_OwnMaterial = false;
			}
		}
		// This renderer's own copy of its material, made on first use.
		public Material material
		{
			get
			{
				if (!m_OwnMaterial)
				{
					m_SharedMaterial = m_SharedMaterial == null ? new Material(Shader.Find("Sprites/Default")) : new Material(m_SharedMaterial);
					m_OwnMaterial = true;
				}
				return m_SharedMaterial;
			}
			set
			{
				m_SharedMaterial = value;
				m_OwnMaterial = true;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// The body is empty in this stub, while Unity starts emitting particles.
		/// </summary>
		public void Play()
		{
		}
		/// <summary>
		/// The body is empty in this stub, while Unity removes the particles that are alive.
		/// </summary>
		public void Clear()
		{
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			if (!s_Shaders.TryGetValue(name, out Shader s))
			{
				s = new Shader { name = name };
				s_Shaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

		public Material(Shader shader)
		{
			name = shader == null ? "Material" : shader.name;
		}
		public Material(Material source)
		{
			name = source.name;
			m_Floats = new Dictionary<string, float>(source.m_Floats);
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
		}
		Material()
		{
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetFloat(string key, float value) { m_Floats[key] = value; }
		public void SetColor(string key, Color value) { m_Colors[key] = value; }
		public Color GetColor(string key) { return m_Colors.TryGetValue(key, out Color v) ? v : Color.white; }
	}

	// A sprite asset: a name and a width in pixels. Nothing is drawn.
	public class Sprite : Object
	{
		public float width = 100f;
	}
}
