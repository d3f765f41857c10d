// Stand-in for the Unity engine: renderers, particles, materials, textures and meshes that keep what is set on them and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared;
		bool own;

		public bool enabled { get; set; } = true;

		// The renderer's own copy of its material, made at the first use.
		public Material material
		{
			get
			{
				if (shared is null)
					shared = new Material();
				else if (!own)
					shared = (Material)Instantiate(shared);
				own = true;
				return shared;
			}
		}

		internal override Object Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.own = false;
			return r;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public bool loop { get; set; } = true;

		public float playbackSpeed { get; set; } = 1f;

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void Clear()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			// An unknown name makes a new shader here, while Unity returns null for a shader it
			// can't find.
			if (!shaders.TryGetValue(name, out Shader s))
				shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		Dictionary<string, object> properties = new Dictionary<string, object>();

		internal Material()
		{
			shader = Shader.Find("Diffuse");
		}

		public Shader shader { get; set; }

		public Texture mainTexture { get; set; }

		public Vector2 mainTextureOffset { get; set; }

		public Vector2 mainTextureScale { get; set; } = Vector2.one;

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public bool HasProperty(string propertyName)
		{
			// This is true only for properties set on this material, while Unity asks the shader,
			// so there a declared property counts even if never set.
			return properties.ContainsKey(propertyName);
		}

		public Color GetColor(string propertyName)
		{
			return properties.TryGetValue(propertyName, out object c) && c is Color ? (Color)c : new Color(0f, 0f, 0f, 0f);
		}

		public void SetColor(string propertyName, Color color)
		{
			properties[propertyName] = color;
		}

		public void SetFloat(string propertyName, float value)
		{
			properties[propertyName] = value;
		}

		internal override Object Copy()
		{
			Material m = (Material)base.Copy();
			m.properties = new Dictionary<string, object>(properties);
			return m;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }

		public FilterMode filterMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		// Nothing is drawn, so there is no image to encode.
		public byte[] EncodeToPNG()
		{
			return new byte[0];
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
		}

		public static RenderTexture active { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }

		public Vector2[] uv { get; set; }

		public Color[] colors { get; set; }

		public int[] triangles { get; set; }

		public void Clear()
		{
			vertices = null;
			uv = null;
			colors = null;
			triangles = null;
		}
	}

	public class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; }

		public static LightmapsMode lightmapsMode { get; set; }
	}
}
