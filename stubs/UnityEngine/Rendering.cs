// Stand-in for the Unity engine (not the engine): renderers, sprites, textures, materials, cameras,
// animators and other components that only keep the values set on them. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int widthValue, heightValue;

		public int width { get { return widthValue; } }

		public int height { get { return heightValue; } }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			widthValue = width;
			heightValue = height;
		}
	}

	public class Sprite : Object
	{
		internal Rect rect;
		internal float pixelsPerUnit;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { name = texture == null ? null : texture.name, rect = rect, pixelsPerUnit = pixelsPerUnit };
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Font : Object { }

	// Property values by name, read back as they were set.
	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		internal Material() { }

		public Material(Shader shader) { }

		public Color color { get { return colors.TryGetValue("_Color", out Color c) ? c : Color.white; } set { colors["_Color"] = value; } }

		public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0f; }

		public void SetFloat(string name, float value) { floats[name] = value; }

		public void SetColor(string name, Color value) { colors[name] = value; }

		public void SetTexture(string name, Texture value) { textures[name] = value; }
	}

	public class Renderer : Component
	{
		[NonSerialized] Material instance;
		bool enabledValue = true;

		// A sprite's size in world units (its rect over pixels per unit, times the scales), centred on the object.
		public Bounds bounds
		{
			get
			{
				var size = new Vector3(0, 0, 0);
				if (this is SpriteRenderer r && r.sprite != null && r.sprite.pixelsPerUnit > 0)
				{
					size = new Vector3(r.sprite.rect.width / r.sprite.pixelsPerUnit, r.sprite.rect.height / r.sprite.pixelsPerUnit, 0);
					for (Transform t = transform; t != null; t = t.parent)
						size = new Vector3(size.x * Math.Abs(t.localScale.x), size.y * Math.Abs(t.localScale.y), 0);
				}
				return new Bounds(transform.position, size);
			}
		}

		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

		// The first read gives this renderer its own material.
		public Material material
		{
			get
			{
				if (instance == null) instance = new Material();
				return instance;
			}
		}

		public string sortingLayerName { get; set; }

		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = Color.white;

		public bool flipX { get; set; }

		public bool flipY { get; set; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		public Color backgroundColor { get; set; }
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	// Every collider acts as a trigger: a box of size world units centred on the object's position
	// plus offset (rotation and scale are not applied). EngineLoop.Frame sends OnTriggerEnter2D when
	// two of them start to overlap.
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		internal Collider2D() { EngineLoop.Register(this); }
	}

	// Parameters by name, read back as they were set; unset ones read as false or 0.
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public float speed { get; set; } = 1f;

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }

		public void SetBool(string name, bool value) { bools[name] = value; }

		public int GetInteger(string name) { return ints.TryGetValue(name, out int i) ? i : 0; }

		public void SetInteger(string name, int value) { ints[name] = value; }

		public void SetFloat(string name, float value) { floats[name] = value; }
	}
}
