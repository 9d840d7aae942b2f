// Builds scenes as the host would load them: named objects with their components, and prefabs.
// Every test starts from an empty engine and a fresh GameManager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected readonly List<string> Log = new List<string>();

	protected SceneTest()
	{
		Engine.Reset();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Application.logMessageReceived += (message, stack, type) => Log.Add(message);
		Make("Main Camera", typeof(Camera)).tag = "MainCamera";
	}

	protected static GameObject Make(string name, params Type[] components) => Make(name, null, components);

	protected static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		foreach (Type t in components)
			Add(go, t);
		if (go.GetComponent<SpriteRenderer>() is SpriteRenderer r)
			r.sprite = new Sprite { name = name };
		return go;
	}

	protected static Component Add(GameObject go, Type component) =>
		(Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(component).Invoke(go, null);

	protected static GameObject[] MakeAll(string format, int from, int to, params Type[] components) =>
		Enumerable.Range(from, to - from + 1).Select(i => Make(string.Format(format, i), components)).ToArray();

	protected static GameObject At(GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	protected static bool On<T>(string name) where T : Behaviour => Get<T>(name).enabled;

	protected static float Alpha(string name) => Get<SpriteRenderer>(name).color.a;

	protected static Vector3 Pos(string name) => Find(name).transform.position;

	protected static GameObject[] Tagged(string tag) => ((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject))).Where(g => g.tag == tag).ToArray();

	protected static T[] All<T>() where T : Component => (T[])UnityEngine.Object.FindObjectsOfType(typeof(T));

	// A hen as the prefabs hold it: legs 0 and 1 with their dirt, then the body's dirt.
	protected static GameObject HenPrefab(params Type[] components)
	{
		GameObject hen = At(Make("hen", components.Append(typeof(BoxCollider)).ToArray()), -10f, -1f);
		hen.tag = "HEN";
		for (int leg = 0; leg < 2; leg++)
			Make("dirt", Make("leg", hen, typeof(Animator)), typeof(SpriteRenderer));
		Make("body dirt", hen, typeof(SpriteRenderer));
		return Engine.Prefab(hen);
	}

	// The conveyor scenes: a line carrying ten eggs past eggCollider, with its bolts and sound.
	protected static void Conveyor(Type colliderScript)
	{
		GameObject line = Make("line");
		MakeAll("bolt ({0})", 0, 17);
		Make("conveyer_belt_sound", typeof(AudioSource));
		Make("eggCollider", typeof(BoxCollider), colliderScript);
		foreach (GameObject egg in MakeAll("egg {0}", 1, 10, typeof(SpriteRenderer), typeof(BoxCollider))) {
			egg.tag = "egg";
			egg.transform.parent = line.transform;
		}
		MakeAll("egg ({0})", 1, 10, typeof(SpriteRenderer));
		At(Make("skip"), 0f, -5f);
		At(Make("nextButton"), 0f, -3f);
		Make("clicksound", typeof(AudioSource));
	}

	// The egg and chick spa: four tool buttons, four tools, their sounds and particles, and the
	// drops that the tools wipe.
	protected static void Spa(Type spa, Type trigger)
	{
		Conveyor(trigger);
		foreach (string tool in new[] { "shampoo", "duster", "shower", "dryer" }) {
			Make(tool + "Button", typeof(BoxCollider), trigger).GetComponent<BoxCollider>().enabled = false;
			Make(tool, typeof(BoxCollider), trigger);
		}
		foreach (string sound in new[] { "shampoosound", "rubbing", "showersound" })
			Make(sound, typeof(AudioSource));
		Make("shampooParicle", typeof(ParticleSystem));
		Make("showerParticle", typeof(ParticleSystem));
		int child = 0;
		foreach (int drops in new[] { 8, 5, 28, 8 })
			for (GameObject part = Make("part " + child++, Find("egg 1")); part.transform.childCount < drops;)
				Make("drop", part, typeof(SpriteRenderer));
		foreach (var (tag, count) in new[] { ("shampooDrops", 8), ("soapbubble", 26), ("dirt", 5), ("waterDrop", 7) })
			for (int i = 0; i < count; i++)
				Make(tag, typeof(BoxCollider), typeof(SpriteRenderer)).tag = tag;
		Add(Make("spa"), spa);
	}

	// Drags a tool over count drops of the tag that still have their collider.
	protected static void Rub(string tool, string tag, int count)
	{
		Engine.MouseDown(Find(tool));
		foreach (GameObject drop in Tagged(tag).Where(d => d.GetComponent<BoxCollider>().enabled).Take(count).ToArray())
			Engine.Touch(Find(tool), drop);
		Engine.MouseUp();
	}
}
