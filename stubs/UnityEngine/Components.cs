/*
 * Stand-in for Unity's engine (not the engine itself): the camera, components that only hold
 * state, logging, PlayerPrefs, scene loading and the UI types that the game's scripts use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float PixelsPerUnit = 600f / 10f;

		public float aspect = 1.5f;

		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>
		/// Maps through a fixed screen 600 pixels high at 60 pixels per unit, ignoring projection
		/// and size, unlike Unity, which uses the real screen and the camera's projection.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x * PixelsPerUnit + 300f * aspect, d.y * PixelsPerUnit + 300f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) =>
			transform.position + new Vector3((position.x - 300f * aspect) / PixelsPerUnit, (position.y - 300f) / PixelsPerUnit, position.z);
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class SpriteMask : Behaviour { }

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Stays true until Stop, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public enum LogType { Error, Warning, Log }

	public static class Debug
	{
		public static void Log(object message) => Application.Log(message, LogType.Log);

		public static void LogWarning(object message) => Application.Log(message, LogType.Warning);

		public static void LogError(object message) => Application.Log(message, LogType.Error);
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// Only logs, unlike Unity, which opens the address or quits.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit() => Debug.Log("Quit");

		internal static void Log(object message, LogType type)
		{
			Console.WriteLine(message);
			logMessageReceived?.Invoke(message?.ToString(), "", type);
		}

		internal static void Reset() => logMessageReceived = null;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, unlike Unity, which saves it.
		/// </summary>
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => values[key] = value;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		internal static Scene active = new Scene { name = "", buildIndex = -1 };

		public static void LoadScene(string sceneName) => Engine.LoadScene(new Scene { name = sceneName, buildIndex = -1 });

		public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(new Scene { name = "", buildIndex = sceneBuildIndex });

		public static Scene GetActiveScene() => active;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) => calls += call;

		public void RemoveListener(UnityAction call) => calls -= call;

		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
