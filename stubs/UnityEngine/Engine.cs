/*
 * Stand-in for Unity's engine (not the engine itself): the host's part that runs a scene. Engine
 * steps frames of 1/60 s (Start, Update, due coroutines, LateUpdate), keeps prefabs, copies objects,
 * presses the mouse on objects and reports trigger contacts; Time and Input follow it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public long frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static GameObject pressed;
		internal static double time;
		internal static long frame;

		public static void Step(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--) {
				frame++;
				time += 1.0 / 60;
				// Every frame lasts exactly 1/60 s here, unlike Unity, whose deltaTime follows
				// real frame time.
				Time.deltaTime = 1f / 60;
				MonoBehaviour[] live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
				foreach (MonoBehaviour b in live.Where(b => !b.started).ToArray())
					if (Live(b)) {
						b.started = true;
						Call(b, "Start");
					}
				foreach (MonoBehaviour b in live)
					if (Live(b))
						Call(b, "Update");
				foreach (Routine r in routines.ToArray())
					if (r.owner.destroyed)
						routines.Remove(r);
					else if (frame > r.frame && time >= r.at - 1e-6) {
						routines.Remove(r);
						Resume(r);
					}
				foreach (MonoBehaviour b in live)
					if (Live(b))
						Call(b, "LateUpdate");
			}
		}

		static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static bool Live(GameObject g) => g && g.activeInHierarchy && objects.Contains(g);

		static Collider Touchable(GameObject g) => Live(g) ? g.components.OfType<Collider>().FirstOrDefault(c => c.enabled) : null;

		public static GameObject Prefab(GameObject gameObject)
		{
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
				Prefab(child.gameObject);
			return gameObject;
		}

		/// <summary>
		/// Sends to the given object directly, with no raycast from the mouse position as Unity
		/// makes.
		/// </summary>
		public static void MouseDown(GameObject gameObject)
		{
			Input.pressed = true;
			Input.downFrame = frame + 1;
			pressed = Touchable(gameObject) ? gameObject : null;
			pressed?.SendMessage("OnMouseDown");
		}

		public static void MouseDrag()
		{
			if (pressed)
				pressed.SendMessage("OnMouseDrag");
		}

		public static void MouseUp()
		{
			if (pressed)
				pressed.SendMessage("OnMouseUp");
			pressed = null;
			Input.pressed = false;
		}

		public static void Click(GameObject gameObject)
		{
			MouseDown(gameObject);
			MouseUp();
		}

		/// <summary>
		/// Calls OnTriggerEnter on both without physics; it needs an enabled collider on each but
		/// no Rigidbody, unlike Unity.
		/// </summary>
		public static void Touch(GameObject a, GameObject b)
		{
			Collider ca = Touchable(a), cb = Touchable(b);
			if (!ca || !cb)
				return;
			a.SendMessage("OnTriggerEnter", cb);
			b.SendMessage("OnTriggerEnter", ca);
		}

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			pressed = null;
			time = 0;
			frame = 0;
			Time.deltaTime = 0f;
			Input.Reset();
			PlayerPrefs.values.Clear();
			SceneManager.active = new Scene { name = "", buildIndex = -1 };
			Application.Reset();
		}

		internal static void LoadScene(Scene scene)
		{
			// Destroys the old scene at once and builds nothing of the new one, unlike Unity,
			// which loads the new scene's objects.
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToArray())
				Object.Destroy(g);
			SceneManager.active = scene;
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			copy.transform.localPosition = original.transform.position;
			copy.name += "(Clone)";
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>().ToArray())
				Call(b, "Awake");
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components.Skip(1)) {
				Component k = (Component)c.Copy();
				if (k is MonoBehaviour b)
					b.started = false;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform) {
				Transform t = Copy(child.gameObject, map).transform;
				t.parent = copy.transform;
				t.localPosition = child.localPosition;
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
				return mapped;
			if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e))) {
				array = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++)
					array[i] = (Object)Remap(array[i], map);
				return array;
			}
			return value;
		}

		internal static object Call(Component target, string method, object arg = null)
		{
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= (arg == null ? 0 : 1));
			return m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body) => Resume(new Routine { owner = owner, body = body });

		static void Resume(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			r.frame = frame;
			r.at = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}
	}

	public static class Time
	{
		public static float time => (float)Engine.time;

		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool pressed;
		internal static long downFrame;
		static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && pressed && Engine.frame == downFrame;

		public static bool GetMouseButton(int button) => button == 0 && pressed;

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static void SetKey(KeyCode key, bool isHeld)
		{
			if (isHeld)
				held.Add(key);
			else
				held.Remove(key);
		}

		internal static void Reset()
		{
			pressed = false;
			held.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}
}
