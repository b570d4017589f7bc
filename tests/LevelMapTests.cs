/*
 * Checks the level map and the dialogue scene after it: which levels the saved count opens, how a
 * chosen level sends the ambulance to its scene, how dragging scrolls the map between its bounds,
 * and how the dialogue types its lines before the door opens onto the next scene. Each case starts
 * a scene with Host.Start and builds only the objects the scripts look up, using the Stage
 * helpers. It then advances time with Host.Run and asserts on those objects, on PlayerPrefs or on
 * the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Stage;

public class LevelMapTests {
	[Fact]
	public void SavedLevelsAreOpenedOnTheMap() {
		// A saved count of 0 writes nothing, so the map must fall back to one open level, while 4
		// opens levels 1 to 4.
		foreach (int saved in new[] { 0, 4 }) {
			Host.Start("selectionscene");
			if (saved > 0) { PlayerPrefs.SetInt("unlockedlevels", saved); }
			SetLevelSelectionLevels map = Obj("map").AddComponent<SetLevelSelectionLevels>();
			map.level = new System.Collections.Generic.List<GameObject>();
			for (int i = 1; i <= 6; i++) {
				GameObject level = Tool<LevelSelection>(i.ToString()).gameObject;
				// Colliders start off so that the check below proves the map turns them on, and
				// only for open levels.
				level.GetComponent<BoxCollider2D>().enabled = false;
				// This lock is child 0 of each level, which is what GetChild(0) reads below.
				Obj("lock", level);
				map.level.Add(level);
			}
			Host.Run(0.1f);
			// With saved 4, open is 4: indices 0 to 3 hide their lock and get a live collider,
			// while 4 and 5 keep the lock shown and the collider off.
			int open = saved > 0 ? saved : 1;
			Assert.Equal(open, PlayerPrefs.GetInt("unlockedlevels"));
			for (int i = 0; i < 6; i++) {
				Assert.Equal(i >= open, map.level[i].transform.GetChild(0).gameObject.activeInHierarchy);
				Assert.Equal(i < open, map.level[i].GetComponent<BoxCollider2D>().enabled);
			}
		}
	}

	[Fact]
	public void ALevelDrivesTheAmbulanceToItsScene() {
		// One tuple per level 1 to 6: the ambulance's expected local x and y, its x scale (-1 is
		// mirrored) and the scene that should load.
		var routes = new[] { (0.19f, -8.01f, 1, "characterSelection"), (-1.68f, -5.54f, 1, "characterSelection"),
			(2.12f, -4.14f, -1, "characterSelection"), (0.03f, -1.14f, 1, "momydeliveryBloodPressure"),
			(0.93f, 1.24f, -1, "babycordscene"), (-0.64f, 4.45f, 1, "dressupscene") };
		for (int level = 1; level <= 6; level++) {
			var (x, y, flip, scene) = routes[level - 1];
			Host.Start("selectionscene");
			Music();
			Camera();
			GameObject ambulance = Sprite("ambulance", null, 0, -9);
			ambulance.AddComponent<AudioSource>();
			SpriteRenderer look = ambulance.GetComponent<SpriteRenderer>();
			LevelSelection button = Tool<LevelSelection>(level.ToString(), null, 5, 5);
			button.ambulance1 = new Sprite();
			button.ambulance2 = new Sprite();
			characterSelectionScene.CharacterSelected = 0;
			// Pressing and then sliding off to (5,3) before release must not count as a choice, so
			// the collider stays on and the scale is back at 1.
			Host.Press(button.gameObject);
			Host.Move(new Vector3(5, 3, 0));
			Host.Release();
			Assert.True(button.GetComponent<BoxCollider2D>().enabled);
			Assert.Equal(1, button.transform.localScale.x);
			Host.Tap(button.gameObject);
			// A real tap disables the collider at once, so a second tap cannot start the ride
			// again.
			Assert.False(button.GetComponent<BoxCollider2D>().enabled);
			Host.Run(9);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
			Assert.Equal(x, ambulance.transform.localPosition.x, 3);
			Assert.Equal(y, ambulance.transform.localPosition.y, 3);
			Assert.Equal(flip, ambulance.transform.localScale.x);
			// Level 1 leaves the sprite unset, while every later level shows ambulance2.
			Assert.Same(level == 1 ? null : button.ambulance2, look.sprite);
			Assert.Equal(level, characterSelectionScene.LevelSelected);
			// CharacterSelected was zeroed above; levels 1 to 3 set it to their own number, and 4
			// to 6 leave it at 0.
			Assert.Equal(level <= 3 ? level : 0, characterSelectionScene.CharacterSelected);
		}
	}

	[Fact]
	public void DraggingScrollsTheMapWithinItsBounds() {
		Host.Start("selectionscene");
		Camera();
		GameObject map = Obj("scrollview");
		map.AddComponent<LevelSelection>();
		GameObject background = Obj("background");
		background.AddComponent<BoxCollider2D>();
		Host.Press(background);
		Host.Move(new Vector3(0, 1, 0));
		Host.Run(0.1f);
		// After 0.1 s of a one-unit upward drag the map sits at 1.44 (48 × 0.03), checked to four
		// decimals.
		Assert.Equal(48 * 0.03f, map.transform.position.y, 4);
		Host.Move(new Vector3(0, 2, 0));
		Host.Run(0.1f);
		// A larger upward drag is cut off at the upper bound of 2.2.
		Assert.Equal(2.2f, map.transform.position.y);
		Host.Release();
		Host.Press(background);
		Host.Move(new Vector3(0, -9, 0));
		Host.Run(0.1f);
		// A long downward drag stops at the lower bound of -2.2.
		Assert.Equal(-2.2f, map.transform.position.y);
	}

	[Fact]
	public void TheDialogueTypesItsLinesThenOpensTheDoor() {
		string[] firstLines = { "Hi Do", "Hello", "I'm s" };
		string[] doctorLines = { "Don't", "You h", "Let's" };
		string[] scenes = { "handsplashscene", "throatscenesplash", "momydeliveryscene" };
		// The second at which the door opens for each level. Checks come at 2, 6, door − 0.5, door
		// and door + 0.5 seconds, so for level 1 at 18.5, 19 and 19.5, with the new scene one
		// second later.
		float[] doorTimes = { 19, 14, 14 };
		for (int level = 1; level <= 3; level++) {
			Host.Start("characterSelection");
			Music();
			Camera cam = Camera();
			Obj("doctor").AddComponent<AudioSource>();
			GameObject popup = Obj("popup");
			Sprite("1", popup);
			Sprite("2", popup);
			Sprite("dooropen1").GetComponent<SpriteRenderer>().enabled = false;
			characterSelectionScene dialogue = Obj("dialogue").AddComponent<characterSelectionScene>();
			dialogue.patienttext = Obj("patienttext");
			dialogue.doctortext = Obj("doctortext");
			Text patient = dialogue.patienttext.AddComponent<Text>(), doctor = dialogue.doctortext.AddComponent<Text>();
			dialogue.characterList = new System.Collections.Generic.List<GameObject>();
			for (int i = 0; i < 3; i++) {
				dialogue.characterList.Add(Obj("character" + i));
				// All characters start inactive, so the check below shows the dialogue turns on
				// only the one matching CharacterSelected.
				dialogue.characterList[i].SetActive(false);
			}
			characterSelectionScene.LevelSelected = characterSelectionScene.CharacterSelected = level;
			Host.Run(2);
			Assert.True(dialogue.characterList[level - 1].activeInHierarchy);
			// The expected lines hold only their first characters, so StartsWith passes while
			// typing is still under way.
			Assert.StartsWith(firstLines[level - 1], patient.text);
			Assert.True(popup.transform.Find("1").GetComponent<SpriteRenderer>().enabled);
			Host.Run(4);
			Assert.Equal("", patient.text);
			Assert.StartsWith(doctorLines[level - 1], doctor.text);
			Assert.True(popup.transform.Find("2").GetComponent<SpriteRenderer>().enabled);
			Host.Run(doorTimes[level - 1] - 6.5f);
			Assert.False(popup.transform.Find("2").GetComponent<SpriteRenderer>().enabled);
			// Just before the door opens, the second popup is hidden again and the camera is
			// zoomed to size 2.
			Assert.Equal(2f, cam.orthographicSize);
			Host.Run(0.5f);
			Assert.Equal("", patient.text + doctor.text);
			Assert.False(GameObject.Find("dooropen1").GetComponent<SpriteRenderer>().enabled);
			Host.Run(0.5f);
			Assert.True(GameObject.Find("dooropen1").GetComponent<SpriteRenderer>().enabled);
			Host.Run(1);
			Assert.Equal(scenes[level - 1], SceneManager.GetActiveScene().name);
		}
	}

	[Fact]
	public void EachLineTypesOneCharacterAStep() {
		Host.Start("characterSelection");
		Obj("doctor").AddComponent<AudioSource>();
		GameObject popup = Obj("popup");
		Sprite("1", popup);
		Sprite("2", popup);
		characterSelectionScene dialogue = Obj("dialogue").AddComponent<characterSelectionScene>();
		dialogue.characterList = new System.Collections.Generic.List<GameObject> { Obj("girl") };
		Text patient = (dialogue.patienttext = Obj("patienttext")).AddComponent<Text>();
		Text doctor = (dialogue.doctortext = Obj("doctortext")).AddComponent<Text>();
		characterSelectionScene.LevelSelected = characterSelectionScene.CharacterSelected = 1;
		float now = 0;
		// Three 1.5 s windows starting at 1, 5 and 15 seconds; now holds the elapsed time so that
		// each Run reaches the next start exactly.
		foreach (var (start, line) in new[] { (1f, patient), (5f, doctor), (15f, doctor) }) {
			Host.Run(start - now);
			int before = line.text.Length;
			Host.Run(1.5f);
			now = start + 1.5f;
			// At 0.075 s per character a 1.5 s window adds 20 characters; the range 17 to 21
			// allows for where the window falls between steps.
			Assert.InRange(line.text.Length - before, 1.5f / 0.075f - 3, 1.5f / 0.075f + 1);
		}
	}
}
