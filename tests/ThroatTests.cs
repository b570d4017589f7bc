/*
 * Checks the throat scene and its cleanup minigame: placing the openers and the light, sucking out
 * the water, the xray and the change of scene, the light switch, and the five cleanup tools up to
 * the saved unlock. Character and Lazer build the shared pieces, and PassLaser sweeps the held
 * laser across the dirt. The static particle field is set by Character or by each minigame test
 * before those builders use it. Every script that spawns particles gets that prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Stage;

public class ThroatTests {
	/// <summary>
	/// Prefab from the latest Character call or minigame setup, handed to each script below that
	/// needs one.
	/// </summary>
	static GameObject particle;

	/// <summary>
	/// The throat scene's character: the opener spots, the mouth's darkness, the water and its hint.
	/// </summary>
	static GameObject Character() {
		// Fills the shared field first, so the water tool below and the caller's tools use the
		// same prefab.
		particle = Host.Prefab("particle");
		GameObject character = Obj("character");
		// Two opener spots, opner3 at x 1 and opner4 at x -1, each with a hidden "point" child.
		foreach (var (name, x) in new[] { ("opner3", 1), ("opner4", -1) }) {
			Sprite("point", Tool<ThroatSurgeryScene>(name, character, x, 1).gameObject).GetComponent<SpriteRenderer>().enabled = false;
		}
		GameObject face = Obj("face", character);
		Sprite("mouth-in-side-darkness", face);
		Tool<ThroatSurgeryScene>("water", face, 0, -2).particle = particle;
		Sprite("waterpoint", character);
		Obj("openersonud").AddComponent<AudioSource>();
		return character;
	}

	[Fact]
	public void OpenersAndLightOpenTheMouth() {
		Host.Start("throatscene");
		Camera();
		GameObject character = Character(), tools = Obj("tools");
		// Character gives the particle only to the water, so this loop hands it to the opener
		// spots as well.
		foreach (ThroatSurgeryScene spot in Object.FindObjectsOfType(typeof(ThroatSurgeryScene)) as ThroatSurgeryScene[]) { spot.particle = particle; }
		GameObject opner1 = Tool<dragscriptgenaric>("opner1", tools, 7, 4).gameObject;
		opner1.AddComponent<ThroatSurgeryScene>();
		GameObject opner2 = Tool<dragscriptgenaric>("opner2", tools, -7, 4).gameObject, light = Tool<dragscriptgenaric>("light", tools, 7, 2).gameObject;
		ThroatSurgeryScene light2 = Tool<ThroatSurgeryScene>("light2", null, 0, -4);
		light2.particle = particle;
		light2.tray = Obj("tray");
		light2.tray.SetActive(false);
		light2.GetComponent<SpriteRenderer>().enabled = false;
		Sprite("point", light2.gameObject);
		Sprite("hand", light2.gameObject).GetComponent<SpriteRenderer>().enabled = false;
		Sprite("light3", light2.gameObject).GetComponent<SpriteRenderer>().enabled = false;
		// After 1.1 s, opner1 has slid in from (7,4) to (3,4) and waits there; after each drop the
		// next tool is expected at its waiting spot 1.1 s later.
		Host.Run(1.1f);
		Assert.Equal(new Vector3(3, 4, 0), opner1.transform.position);
		// Dropping opner1 on (1,1), over opner3, leaves it there.
		Host.Drag(opner1, new Vector3(1, 1, 0), 0.1f);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(1, 1, 0), opner1.transform.position);
		Assert.Equal(new Vector3(-3, 4, 0), opner2.transform.position);
		Host.Drag(opner2, new Vector3(-1, 1, 0), 0.1f);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(3, 4, 0), light.transform.position);
		// Dropping the light on light2's spot hides the dragged light and shows the fixed one.
		Host.Drag(light, new Vector3(0, -4, 0), 0.1f);
		Assert.True(light2.GetComponent<SpriteRenderer>().enabled);
		Assert.False(light.GetComponent<SpriteRenderer>().enabled);
		SpriteRenderer light3 = light2.transform.Find("light3").GetComponent<SpriteRenderer>();
		SpriteRenderer dark = character.transform.Find("face").Find("mouth-in-side-darkness").GetComponent<SpriteRenderer>();
		// The first tap shows light3 and hides the darkness, and the second reverses both; the
		// tray stays active throughout.
		for (int tap = 1; tap <= 2; tap++) {
			Host.Tap(light2.gameObject);
			Assert.True(light2.tray.activeInHierarchy);
			Assert.Equal(tap == 1, light3.enabled);
			Assert.NotEqual(light3.enabled, dark.enabled);
		}
	}

	[Fact]
	public void SuckingTheWaterBringsTheXrayThenTheMinigame() {
		Host.Start("throatscene");
		Camera();
		Music();
		GameObject water = Character().transform.Find("face").Find("water").gameObject;
		dragscriptgenaric sucker = Tool<dragscriptgenaric>("sucker", null, 0, -4);
		ThroatSurgeryScene button = Tool<ThroatSurgeryScene>("xraybutton", null, 4, 4);
		button.xray = Obj("xray");
		button.xray.AddComponent<ThroatSurgeryScene>();
		button.xray.SetActive(false);
		button.gameObject.SetActive(false);
		sucker.xraybutton = button.gameObject;
		// Half a second over the water at (0,-2) shrinks it only partly, and the xray button stays
		// hidden.
		Host.Drag(sucker.gameObject, new Vector3(0, -2, 0), 0.5f);
		Assert.True(water.transform.localScale.y > 0.1f);
		Assert.False(button.gameObject.activeInHierarchy);
		// Another 1.1 s finishes the job: the sucker turns gray and the button appears.
		Host.Drag(sucker.gameObject, new Vector3(0, -2, 0), 1.1f);
		Assert.Equal(Color.gray, sucker.GetComponent<SpriteRenderer>().color);
		Assert.True(button.gameObject.activeInHierarchy);
		Host.Tap(button.gameObject);
		Assert.True(button.xray.activeInHierarchy);
		// The minigame loads between 8.9 and 9.1 s after the tap that opened the xray.
		Host.Run(8.9f);
		Assert.Equal("throatscene", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("throatminigame", Application.loadedLevelName);
	}

	[Fact]
	public void TheWaterNeverShrinksBelowZero() {
		Host.Start("throatscene");
		Camera();
		GameObject water = Character().transform.Find("face").Find("water").gameObject;
		GameObject sucker = Tool<dragscriptgenaric>("sucker", null, 0, -4).gameObject;
		sucker.GetComponent<dragscriptgenaric>().xraybutton = Obj("xraybutton");
		// Three seconds of sucking, longer than the 1.6 s the previous test needed, still leave
		// the scale at exactly zero.
		Host.Drag(sucker, new Vector3(0, -2, 0), 3);
		Assert.Equal(Vector3.zero, water.transform.localScale);
	}

	[Fact]
	public void TheLightSwitchTogglesOnRelease() {
		Host.Start("throatscene");
		TurnLighton button = Tool<TurnLighton>("switch");
		SpriteRenderer light = Sprite("light2", button.gameObject).GetComponent<SpriteRenderer>();
		light.enabled = false;
		Host.Press(button.gameObject);
		// Pressing only shrinks the button to 0.9; the light toggles on release, and a full tap
		// toggles it back.
		Assert.Equal(0.9f, button.transform.localScale.x);
		Assert.False(light.enabled);
		Host.Release();
		Assert.Equal(1f, button.transform.localScale.x);
		Assert.True(light.enabled);
		Host.Tap(button.gameObject);
		Assert.False(light.enabled);
	}

	/// <summary>
	/// Builds the laser with its "1" child and lazercollider, three lazerdirt spots at x -5, -3 and
	/// -1 on y 3, and a dark-surface whose Animator starts off; it also adds the music. The dirt
	/// uses the static particle field, so the caller must set it first.
	/// </summary>
	static dragscriptgenaric Lazer(GameObject tools) {
		dragscriptgenaric lazer = Tool<dragscriptgenaric>("lazer", tools, 4, -4);
		Sprite("1", lazer.gameObject);
		Obj("lazercollider", lazer.gameObject).AddComponent<BoxCollider2D>();
		for (int i = 0; i < 3; i++) {
			ThroatMinigamescene dirt = Tool<ThroatMinigamescene>("lazerdirt", null, i * 2 - 5, 3);
			dirt.particle = dirt.smokeparticle = particle;
		}
		Obj("dark-surface").AddComponent<Animator>().enabled = false;
		Music();
		return lazer;
	}

	/// <summary>
	/// Moves the held laser onto the spots at these x, coming from above each.
	/// </summary>
	static void PassLaser(params float[] spots) {
		// Each pass comes down from y 6 to y 3, so the laser enters every spot from above even
		// when the same x is repeated.
		foreach (float x in spots) {
			Host.Move(new Vector3(x, 6, 0));
			Host.Run(0.1f);
			Host.Move(new Vector3(x, 3, 0));
			Host.Run(0.1f);
		}
	}

	[Fact]
	public void CleanUpRunsThroughTheFiveToolsAndUnlocksLevel3() {
		Host.Start("throatminigame");
		// A saved 2 must become 3 once the minigame is done.
		PlayerPrefs.SetInt("unlockedlevels", 2);
		Camera();
		particle = Host.Prefab("particle");
		SpriteRenderer thinking = Sprite("thinking").GetComponent<SpriteRenderer>();
		thinking.gameObject.AddComponent<Animator>();
		Obj("plucksound").AddComponent<AudioSource>();
		GameObject tools = Obj("tools");
		string[] names = { "shower", "vacume", "picker", "tube" };
		List<dragscriptgenaric> tool = new List<dragscriptgenaric>();
		for (int i = 0; i < names.Length; i++) { tool.Add(Tool<dragscriptgenaric>(names[i], tools, i * 2 - 4, -4)); }
		tool.Add(Lazer(tools));
		List<Sprite> bubbles = new List<Sprite> { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		// Every tool shares the five bubble sprites. Only the shower starts with its collider on,
		// so the script must enable each later tool as the one before it finishes.
		foreach (dragscriptgenaric t in tool) {
			t.minigamethinking = new RuntimeAnimatorController();
			t.particle = particle;
			t.thinkingList = bubbles;
			if (t != tool[0]) { t.GetComponent<BoxCollider2D>().enabled = false; }
		}
		Obj("showerparticle", tool[0].gameObject).AddComponent<ParticleSystem>();
		tool[0].showerDirtList = new List<GameObject>();
		for (int i = 0; i < 4; i++) { tool[0].showerDirtList.Add(Tool<ThroatMinigamescene>("tile", null, i * 2 - 3, 0).gameObject); }
		Obj("vacumecollider", tool[1].gameObject).AddComponent<BoxCollider2D>();
		Sprite("1", tool[2].gameObject).GetComponent<SpriteRenderer>().enabled = false;
		Sprite("kanta", tool[2].gameObject).GetComponent<SpriteRenderer>().enabled = false;
		ThroatMinigamescene tray = Tool<ThroatMinigamescene>("tray", null, -7, 0);
		Sprite("kanta", tray.gameObject).GetComponent<SpriteRenderer>().enabled = false;
		// Five vacuum spots at (5,3) and five cream spots at (-2,3), each cream with an animated
		// gel child; the eight kanta at (2,3) follow.
		for (int i = 0; i < 5; i++) {
			Tool<ThroatMinigamescene>("vacumedirt", null, 5, 3).particle = particle;
			ThroatMinigamescene cream = Tool<ThroatMinigamescene>("creamdirt", null, -2, 3);
			cream.particle = particle;
			Obj("gel", cream.gameObject).AddComponent<Animator>();
		}
		for (int i = 0; i < 8; i++) { Tool<ThroatMinigamescene>("kanta", null, 2, 3).particle = particle; }
		tray.particle = particle;

		Host.Press(tool[0].gameObject);
		// Pressing a tool shows its bubble from thinkingList at once; the animator switches to
		// minigamethinking after one step.
		Assert.Same(bubbles[0], thinking.sprite);
		Host.Run(0.01f);
		Assert.Same(tool[0].minigamethinking, thinking.GetComponent<Animator>().runtimeAnimatorController);
		// The shower is swept over the four tiles at x -3, -1, 1 and 3, a quarter second on each.
		for (int i = 0; i < 4; i++) {
			Host.Move(new Vector3(i * 2 - 3, 0, 0));
			Host.Run(0.25f);
		}
		Host.Release();
		Assert.Equal(Color.gray, tool[0].GetComponent<SpriteRenderer>().color);
		Host.Drag(tool[1].gameObject, new Vector3(5, 3, 0), 0.1f);
		Assert.Equal(Color.gray, tool[1].GetComponent<SpriteRenderer>().color);
		// The picker makes eight round trips between the kanta at (2,3) and the origin, one trip
		// per kanta.
		for (int i = 0; i < 8; i++) {
			Host.Drag(tool[2].gameObject, new Vector3(2, 3, 0), 0.1f);
			Host.Run(1);
			Host.Drag(tool[2].gameObject, Vector3.zero, 0.1f);
			Host.Run(1);
		}
		Assert.Equal(Color.gray, tool[2].GetComponent<SpriteRenderer>().color);
		Host.Drag(tool[3].gameObject, new Vector3(-2, 3, 0), 0.1f);
		Assert.Equal(Color.gray, tool[3].GetComponent<SpriteRenderer>().color);
		Host.Press(tool[4].gameObject);
		Assert.Same(bubbles[4], thinking.sprite);
		// -5 twice and then -3 clear only two of the three dirt spots, so the laser is not gray
		// yet; -1 finishes the job on release.
		PassLaser(-5, -5, -3);
		Assert.NotEqual(Color.gray, tool[4].GetComponent<SpriteRenderer>().color);
		PassLaser(-1);
		Host.Release();
		Assert.Equal(Color.gray, tool[4].GetComponent<SpriteRenderer>().color);
		// Finishing the laser starts the dark-surface animation, raises the save to 3 and, after
		// 1.1 s, returns to the selection scene.
		Assert.True(GameObject.Find("dark-surface").GetComponent<Animator>().enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedlevels"));
		Host.Run(1.1f);
		Assert.Equal("selectionscene", Application.loadedLevelName);
	}

	[Fact]
	public void TheLaserRaisesOnlyASaved2() {
		Host.Start("throatminigame");
		// The saved count of 4 is already above 3, so finishing the laser must leave it unchanged.
		PlayerPrefs.SetInt("unlockedlevels", 4);
		Camera();
		particle = Host.Prefab("particle");
		Sprite("thinking").AddComponent<Animator>();
		dragscriptgenaric lazer = Lazer(Obj("tools"));
		// Five null bubbles, so that index 4 exists when the laser is pressed.
		lazer.thinkingList = new List<Sprite> { null, null, null, null, null };
		Host.Press(lazer.gameObject);
		PassLaser(-5, -3, -1);
		Host.Release();
		Assert.Equal(Color.gray, lazer.GetComponent<SpriteRenderer>().color);
		Assert.Equal(4, PlayerPrefs.GetInt("unlockedlevels"));
	}
}
