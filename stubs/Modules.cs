// Stand-in for Unity's modules that the scripts call (not a rebuild): physics colliders, Animation,
// audio, PlayerPrefs (in memory), Time, Input, Application, SceneManager, Camera, Screen,
// RenderSettings, Material, Texture, TextMesh and the UI Text and Image. The host sets what a device
// would: keys and axes for the next frame, the platform, the screen size.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>No overlap detection: the host sends the trigger messages.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>Size of the box around the transform that the bounds span.</summary>
		public Vector3 size = Vector3.one;

		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Vector3 c = transform.position, h = size * 0.5f;
			return new Vector3(System.Math.Clamp(p.x, c.x - h.x, c.x + h.x), System.Math.Clamp(p.y, c.y - h.y, c.y + h.y), System.Math.Clamp(p.z, c.z - h.z, c.z + h.z));
		}
	}

	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length;
		public WrapMode wrapMode;
		internal bool playing;
	}

	/// <summary>Time runs by deltaTime*speed; a Once clip stops at its end (at 0 backwards) and the next queued clip starts.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> queue = new List<string>();

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName, length = clip.length };
		public AnimationState this[string name] => states.GetValueOrDefault(name);
		public bool IsPlaying(string name) => this[name]?.playing == true;

		/// <summary>Stops the others; a clip already playing is not rewound.</summary>
		public bool Play(string animation)
		{
			queue.Clear();
			return Begin(animation);
		}

		bool Begin(string animation)
		{
			if (!states.TryGetValue(animation, out var s)) return false;
			foreach (var o in states.Values.Where(o => o != s)) o.playing = false;
			foreach (var o in states.Values.Where(o => o != s)) o.time = 0;
			return s.playing = true;
		}

		public void CrossFade(string animation) => Play(animation);

		public void PlayQueued(string animation)
		{
			if (states.Values.Any(s => s.playing)) queue.Add(animation);
			else Begin(animation);
		}

		public void CrossFadeQueued(string animation) => PlayQueued(animation);

		public void Stop()
		{
			foreach (var s in states.Values)
			{
				s.playing = false;
				s.time = 0;
			}
			queue.Clear();
		}

		internal void Advance(float deltaTime)
		{
			foreach (var s in states.Values.Where(s => s.playing).ToList())
			{
				s.time += deltaTime * s.speed;
				if (s.wrapMode == WrapMode.Loop) s.time %= s.length;
				else if (s.speed >= 0 ? s.time >= s.length : s.time <= 0)
				{
					s.playing = false;
					s.time = 0;
					if (queue.Count == 0) continue;
					var next = queue[0];
					queue.RemoveAt(0);
					Begin(next);
				}
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void Play() => Debug.Log("sound: " + name);
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound: " + clip?.name);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Time
	{
		public static float deltaTime, realtimeSinceStartup;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// <summary>Set by the host for the next frame.</summary>
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public enum RuntimePlatform { WindowsPlayer = 2, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f, fieldOfView = 60;
		public static Camera main => Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>A perspective camera: the screen point at depth z in front of it.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = p.z * System.MathF.Tan(fieldOfView * System.MathF.PI / 360), w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
	}

	public class Texture : Object { }

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.GetValueOrDefault(name);
	}

	public class TextMesh : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	/// <summary>Loading a scene unloads the live objects at the end of the frame and makes it the active scene.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.loading = sceneName;
		public static Scene GetActiveScene() => new Scene { name = Host.scene };
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
