using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes the objects of a scene as the scripts look them up.
/// </summary>
static class Stage {
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent.transform; }
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}
	public static GameObject Sprite(string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>();
		return go;
	}
	/// <summary>
	/// A tool or button: sprite, collider, animator and sound, with the script given.
	/// </summary>
	public static T Tool<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : MonoBehaviour, new() {
		GameObject go = Sprite(name, parent, x, y);
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}
	public static Camera Camera() {
		Camera cam = Obj("Main Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}
	public static SoundMansger Music() {
		SoundMansger music = Obj("bgmusic").AddComponent<SoundMansger>();
		music.fadeout = Host.Prefab("fade");
		return music;
	}
	public static StringWriter Log() {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}
}
