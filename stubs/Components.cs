// Stand-in for Unity's engine: the camera, and rendering, sound and UI parts that only hold what
// they are given, written from what src/ calls, not Unity's code. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Orthographic: the screen's centre is the camera's x and y.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5; // host
		public int pixelWidth = 800, pixelHeight = 600; // host

		public static Camera main { get { return Engine.Active<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2 * orthographicSize / pixelHeight;
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - pixelWidth / 2f) * unitsPerPixel, p.y + (position.y - pixelHeight / 2f) * unitsPerPixel, p.z + position.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity;
	}

	public class LineRenderer : Behaviour
	{
		public Vector3[] positions = new Vector3[2]; // host
		public Color startColor, endColor; // host

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Canvas : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object>(); // host

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.GetValueOrDefault(name) as bool? ?? false; }
		public void SetFloat(string name, float value) { parameters[name] = value; }

		internal override Component Copy(GameObject owner)
		{
			Animator copy = (Animator)base.Copy(owner);
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>(); // host: the clips played, in order

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }

		internal override Component Copy(GameObject owner)
		{
			AudioSource copy = (AudioSource)base.Copy(owner);
			copy.played = new List<AudioClip>();
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Color color;
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public Image image { get { return GetComponent<Image>(); } }
	}
}
