// Stand-in for the Unity engine: what renders, sounds or animates, and the UI components
// (UnityEngine.UI) and image effects (UnityStandardAssets.ImageEffects). Nothing is drawn or
// played: they keep their state, and an Animation's clip may be given what it does to objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>Reads the size from a PNG header; other data gives an 8 x 8 texture.</summary>
		internal static Texture2D FromBytes(byte[] b)
		{
			if (b == null) return null;
			if (b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
			return new Texture2D(8, 8);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class Material : Object
	{
		public Color color;
		public Dictionary<string, object> properties = new Dictionary<string, object>();
		public void SetTexture(string property, Texture t) { properties[property] = t; }
		public void SetColor(string property, Color c) { properties[property] = c; }
	}

	public static class RenderSettings
	{
		public static Color fogColor;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		public List<Vector3> positions = new List<Vector3>();
		public void SetVertexCount(int count)
		{
			while (positions.Count < count) positions.Add(Vector3.zero);
			if (positions.Count > count) positions.RemoveRange(count, positions.Count - count);
		}
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public string lastTrigger;
		public void SetTrigger(string name) { lastTrigger = name; }
	}

	/// <summary>Clips are known by name; the scene may give a clip what it does when played.</summary>
	public class Animation : Behaviour
	{
		public Dictionary<string, Action<GameObject>> clips = new Dictionary<string, Action<GameObject>>();
		public string lastPlayed;
		public bool isPlaying;
		/// <summary>Host side: what the clip does, given this Animation's own object.</summary>
		public void AddClip(string name, Action<GameObject> onPlay) { clips[name] = onPlay; }
		public bool Play() { return lastPlayed != null && Play(lastPlayed); }
		public bool Play(string clip)
		{
			lastPlayed = clip;
			Action<GameObject> effect;
			if (clips.TryGetValue(clip, out effect) && effect != null) effect(gameObject);
			return true;
		}
		public void PlayQueued(string clip) { Play(clip); }
		public void Stop() { isPlaying = false; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		/// <summary>A tint over color, as the engine keeps it apart; nothing fades here.</summary>
		public Color crossFade = Color.white;
		public void CrossFadeColor(Color target, float duration, bool ignoreTimeScale, bool useAlpha) { crossFade = target; }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
		}
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class Blur : UnityEngine.Behaviour { }
	public class MotionBlur : UnityEngine.Behaviour { }
}
