// The start: does the host's part for the title scene on the engine stand-in. It builds the scene,
// runs it for ten seconds, then presses Play.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
new GameObject("bgsound").AddComponent<AudioSource>();
GameObject Prefab(string name, string tag)
{
	var prefab = new GameObject(name) { tag = tag };
	prefab.AddComponent<SpriteRenderer>();
	return Engine.Prefab(prefab);
}
MainScene title = new GameObject("MainScene").AddComponent<MainScene>();
title.HenPrefab = Enumerable.Range(1, 5).Select(i => Prefab("hen " + i, "HEN")).ToArray();
title.feather = Enumerable.Range(0, 8).Select(i => Prefab("feather " + i, "feathers")).ToArray();

for (int second = 1; second <= 10; second++) {
	Engine.Step(1f);
	GameObject[] all = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
	Console.WriteLine($"{second} s: {all.Count(g => g.tag == "HEN")} hens, {all.Count(g => g.tag == "feathers")} feathers");
}

title.OnClickPlay();
Console.WriteLine($"active scene: {SceneManager.GetActiveScene().name}; bgsound kept: {GameObject.Find("bgsound") != null}");
