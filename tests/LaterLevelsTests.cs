/*
 * Plays the later levels: blood pressure, drip and oxygen with the watch, the baby cord, the baby
 * check-up, dress-up with its toy bin, and swaddling. Each test starts a scene, builds the named
 * objects through the Stage helpers and plays the steps through Host, checking which tool is
 * unlocked next, the timed changes, the saved unlockedlevels and the scene loaded next. Tests that
 * loop over (saved, after) pairs rerun one scene to show a level unlocks only from the saved value
 * just before it. Checkup builds the check-up setup shared by two tests. The dress-up test
 * restarts its scene until two different characters have come up and a screenshot has been saved.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Stage;

public class LaterLevelsTests {
	[Fact]
	public void BloodPressureDripAndWatchUnlockLevel5OnlyFromASaved4() {
		// A saved 4 becomes 5; a saved 2 stays 2.
		foreach (var (saved, after) in new[] { (4, 5), (2, 2) }) {
			Host.Start("momydeliveryBloodPressure");
			PlayerPrefs.SetInt("unlockedlevels", saved);
			Camera();
			Music();
			GameObject particle = Host.Prefab("particle"), tools = Obj("tools", null, 0, -4);
			MommyDeliveryScene cuff = Tool<MommyDeliveryScene>("blood-presure", null, -5, 3);
			MommyDeliveryScene big = Tool<MommyDeliveryScene>("blood-presurebig", null, 5, 3);
			// Cuff and big view share the same references: the enlarged cuff itself, and the
			// machine whose bar child shows the reading.
			cuff.bloodpressurebig = big.bloodpressurebig = big.gameObject;
			cuff.bloodpressuremachine = big.bloodpressuremachine = Obj("machine");
			big.particle = particle;
			Obj("bar", big.bloodpressuremachine);
			big.gameObject.SetActive(false);
			big.bloodpressuremachine.SetActive(false);
			Tool<ApplyStethoscope>("drippoint", null, -3, -2).particle = particle;
			ApplyStethoscope mask = Tool<ApplyStethoscope>("oxgenmaskpoint", null, 3, 1);
			mask.particle = particle;
			mask.watch = Obj("watch");
			RotateClockNiddle hand = Obj("niddle", mask.watch).AddComponent<RotateClockNiddle>();
			hand.particle = particle;
			hand.next = Tool<nextButton>("next", null, 0, 4).gameObject;
			hand.next.SetActive(false);
			mask.watch.SetActive(false);
			string[] names = { "drip", "tape", "oxygen" };
			GameObject[] tool = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				tool[i] = Tool<dragscriptgenaric>(names[i], tools, i * 2 - 6, 0).gameObject;
				tool[i].GetComponent<BoxCollider2D>().enabled = false;
			}
			// A tap on the cuff opens the big view and the machine; three taps on the big view
			// leave the drip locked, and the fourth hides the big view.
			Host.Tap(cuff.gameObject);
			Assert.True(big.gameObject.activeInHierarchy && big.bloodpressuremachine.activeInHierarchy);
			for (int tap = 0; tap < 3; tap++) { Host.Tap(big.gameObject); }
			Assert.False(tool[0].GetComponent<BoxCollider2D>().enabled);
			Host.Tap(big.gameObject);
			Assert.False(big.gameObject.activeInHierarchy);
			// Drip and tape both go on the drip point at (-3, -2), then oxygen on the mask point
			// at (3, 1), which shows the watch.
			Host.Drag(tool[0], new Vector3(-3, -2, 0), 0.1f);
			Host.Drag(tool[1], new Vector3(-3, -2, 0), 0.1f);
			Host.Drag(tool[2], new Vector3(3, 1, 0), 0.1f);
			Assert.True(mask.watch.activeInHierarchy);
			// The watch needle runs between 11.5 s and 11.8 s; then next shows, the watch hides
			// and the unlock is saved.
			Host.Run(11.5f);
			Assert.False(hand.next.activeInHierarchy);
			Host.Run(0.3f);
			Assert.True(hand.next.activeInHierarchy);
			Assert.False(mask.watch.activeInHierarchy);
			Assert.Equal(after, PlayerPrefs.GetInt("unlockedlevels"));
			// Tapping next loads the selection scene within 1 s.
			Host.Tap(hand.next);
			Host.Run(1);
			Assert.Equal("selectionscene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheCordIsWipedClampedCutAndTaped() {
		Host.Start("babycordscene");
		Camera();
		Music();
		GameObject particle = Host.Prefab("particle"), tools = Obj("tools", null, 0, -4);
		Obj("cordsound").AddComponent<AudioSource>();
		BabyCordScene character = Obj("character", null, -5, 0).AddComponent<BabyCordScene>();
		Obj("hand", character.gameObject);
		SpriteRenderer dirt = Sprite("dirt", character.gameObject, -3, 2).GetComponent<SpriteRenderer>();
		// The belly and scissor points are children of the character, so they move with it.
		foreach (var (name, x, y) in new[] { ("bellypoint", 0, -1), ("scissorpoint", 3, 2) }) {
			Tool<BabyCordScene>(name, character.gameObject, x, y).particle = particle;
		}
		GameObject cordparent = Obj("cordparent", character.gameObject);
		SpriteRenderer cord = Sprite("cord", cordparent, 0, 1).GetComponent<SpriteRenderer>();
		// Two clamps named picker2 at x = -3 and 3, each with an animated point.
		foreach (int x in new[] { -3, 3 }) {
			BabyCordScene clamp = Tool<BabyCordScene>("picker2", cordparent, x, -1);
			clamp.particle = particle;
			Sprite("point", clamp.gameObject).AddComponent<Animator>();
		}
		string[] names = { "towel", "picker", "sezor", "babytape" };
		GameObject[] tool = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			tool[i] = Tool<dragscriptgenaric>(names[i], tools, i * 2 - 4, 0).gameObject;
			tool[i].GetComponent<dragscriptgenaric>().particle = particle;
			// Only the towel starts usable; every other tool waits for the step before it.
			tool[i].GetComponent<BoxCollider2D>().enabled = i == 0;
		}
		Sprite("towelbig", tool[0]);
		Sprite("sezor", tool[2]).AddComponent<Animator>();
		// In 2.1 s the character slides from x = -5 to 0.57, so every drop target shifts by 5.57:
		// the dirt at local (-3, 2) is hit at (-2.43, 2), the right clamp at (3.57, -1).
		Host.Run(2.1f);
		Assert.Equal(0.57f, character.transform.position.x, 3);
		// A 0.5 s wipe fades the dirt to alpha 0 and unlocks the picker.
		Host.Drag(tool[0], new Vector3(-2.43f, 2, 0), 0.5f);
		Assert.True(dirt.color.a <= 0);
		Assert.True(tool[1].GetComponent<BoxCollider2D>().enabled);
		// The picker must go on both clamps, left then right, before the scissors unlock.
		Host.Drag(tool[1], new Vector3(-2.43f, -1, 0), 0.1f);
		Assert.False(tool[2].GetComponent<BoxCollider2D>().enabled);
		Host.Drag(tool[1], new Vector3(3.57f, -1, 0), 0.1f);
		Assert.True(tool[2].GetComponent<BoxCollider2D>().enabled);
		// Scissors on the scissor point hide the cord within 1 s and unlock the tape.
		Host.Drag(tool[2], new Vector3(3.57f, 2, 0), 0.1f);
		Host.Run(1);
		Assert.False(cord.enabled);
		Assert.True(tool[3].GetComponent<BoxCollider2D>().enabled);
		// The tape goes on the belly point at (0.57, -1); the cord parent slides to local x = -6
		// within 1 s, and babycheckupscene loads within the next second.
		Host.Drag(tool[3], new Vector3(0.57f, -1, 0), 0.1f);
		Host.Run(1);
		Assert.Equal(-6, cordparent.transform.localPosition.x, 3);
		Host.Run(1);
		Assert.Equal("babycheckupscene", Application.loadedLevelName);
	}

	/// <summary>
	/// The baby check-up scene: the baby with its belly point, red skin and face, and the tools.
	/// </summary>
	static (GameObject, GameObject) Checkup() {
		Camera();
		GameObject character = Obj("character"), tools = Obj("tools", null, 0, -4), face = Obj("face", character);
		Sprite("och", face);
		Sprite("smile", face);
		Sprite("red", character);
		BabyCheckupApplyCotton belly = Tool<BabyCheckupApplyCotton>("bellypoint", character, 0, 1);
		// The belly hint starts hidden; pressing injection2 shows it.
		belly.GetComponent<SpriteRenderer>().enabled = false;
		belly.injectionbelly = Obj("injectionbelly");
		belly.injectionbelly.SetActive(false);
		GameObject injection2 = Tool<dragscriptgenaric>("injection2", tools, -2, 0).gameObject;
		dragscriptgenaric bud = Tool<dragscriptgenaric>("cotton-bud", tools, 2, 0);
		// The cotton bud stays locked until the shot is given.
		bud.GetComponent<BoxCollider2D>().enabled = false;
		bud.particle = Host.Prefab("particle");
		bud.next = Obj("next");
		bud.next.SetActive(false);
		return (character, injection2);
	}

	[Fact]
	public void BabyCheckUpGivesTheShotClearsTheRedAndUnlocksLevel6OnlyFromASaved5() {
		// A saved 5 becomes 6; a saved 3 stays 3.
		foreach (var (saved, after) in new[] { (5, 6), (3, 3) }) {
			Host.Start("babycheckupscene");
			PlayerPrefs.SetInt("unlockedlevels", saved);
			var (character, injection2) = Checkup();
			BabyCheckupApplyCotton big = Obj("injectionbig").AddComponent<BabyCheckupApplyCotton>();
			big.injection2 = injection2;
			// The big injection view first hides injection2, then between 0.9 s and 1.1 s shows it
			// and deactivates itself.
			injection2.SetActive(false);
			BabyCheckupApplyCotton injection = Tool<BabyCheckupApplyCotton>("injection", null, 6, 4);
			injection.injectionanimation = Obj("injectionanimation");
			injection.injectionanimation.SetActive(false);
			SpriteRenderer och = character.transform.Find("face").Find("och").GetComponent<SpriteRenderer>();
			SpriteRenderer smile = character.transform.Find("face").Find("smile").GetComponent<SpriteRenderer>();
			GameObject bud = GameObject.Find("tools").transform.Find("cotton-bud").gameObject;
			Host.Run(0.9f);
			Assert.False(injection2.activeInHierarchy);
			Host.Run(0.2f);
			Assert.True(injection2.activeInHierarchy && !big.gameObject.activeInHierarchy);
			// Dropping injection2 on the belly at (0, 1) destroys it and unlocks the cotton bud.
			Host.Drag(injection2, new Vector3(0, 1, 0), 0.1f);
			Assert.True(injection2 == null);
			Assert.True(bud.GetComponent<BoxCollider2D>().enabled);
			// While the bud rubs the belly the baby shows och; on release it smiles, the red fades
			// to alpha 0, next exists and the unlock is saved.
			Host.Press(bud);
			Host.Move(new Vector3(0, 1, 0));
			Host.Run(2);
			Assert.True(och.enabled && !smile.enabled);
			Host.Release();
			Assert.True(smile.enabled && !och.enabled);
			Assert.True(character.transform.Find("red").GetComponent<SpriteRenderer>().color.a <= 0);
			Assert.True(GameObject.Find("next") != null);
			Assert.Equal(after, PlayerPrefs.GetInt("unlockedlevels"));
			// Tapping the injection hides it and starts its animation object.
			Host.Tap(injection.gameObject);
			Assert.True(injection.injectionanimation.activeInHierarchy && !injection.gameObject.activeInHierarchy);
		}
	}

	[Fact]
	public void ReleasingInjection2AwayFromTheBellyHidesTheHintAndTheBabySmiles() {
		Host.Start("babycheckupscene");
		var (character, injection2) = Checkup();
		Host.Press(injection2);
		Assert.True(character.transform.Find("bellypoint").GetComponent<SpriteRenderer>().enabled);
		// Released at (4, 3), away from the belly at (0, 1), injection2 gives no shot: the hint
		// hides and the face goes back to smiling.
		Host.Move(new Vector3(4, 3, 0));
		Host.Run(0.1f);
		Host.Release();
		Assert.False(character.transform.Find("bellypoint").GetComponent<SpriteRenderer>().enabled);
		Assert.True(character.transform.Find("face").Find("smile").GetComponent<SpriteRenderer>().enabled);
		Assert.False(character.transform.Find("face").Find("och").GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void DressUpCyclesItsListsAndTheCameraSavesAPicture() {
		// Screenshots go to a fresh temporary folder, so the final check counts only this run's
		// files.
		string pictures = Path.Combine(Path.GetTempPath(), "dressup-test");
		if (Directory.Exists(pictures)) { Directory.Delete(pictures, true); }
		bool first = false, other = false;
		// Each visit may choose a different character, so the scene restarts up to 60 times until
		// index 0 has come up and, in a later round, some other index.
		for (int round = 0; round < 60 && !(first && other); round++) {
			Host.Start("dressupscene");
			Host.PicturesFolder = pictures;
			Camera();
			Sprite("hand");
			GameObject character = Obj("character"), buttons = Obj("buttons", character);
			foreach (string part in new[] { "dress", "glasses", "nikar" }) { Sprite(part, character); }
			List<Sprite> sprites = new List<Sprite>();
			List<GameObject> toys = new List<GameObject>();
			for (int i = 0; i < 10; i++) {
				// One list of ten sprites serves dress, glasses, nikar and frame; ten toy prefabs
				// fill the toy list.
				sprites.Add(new Sprite { name = "look" + i });
				toys.Add(Host.Prefab("toy" + i));
			}
			GameObject next = Obj("next"), frame = Sprite("frame");
			next.SetActive(false);
			frame.SetActive(false);
			Dressupscene manager = Obj("charactermanager").AddComponent<Dressupscene>();
			manager.characterList = new List<GameObject> { Obj("girl0"), Obj("girl1"), Obj("girl2") };
			foreach (GameObject girl in manager.characterList) { girl.SetActive(false); }
			Dictionary<string, GameObject> button = new Dictionary<string, GameObject>();
			foreach (string name in new[] { "dress", "glasses", "toys", "nikar", "camera" }) {
				Dressupscene script = Tool<Dressupscene>(name, buttons);
				script.dressList = script.glassesList = script.nikarList = script.frameList = sprites;
				script.toysList = toys;
				script.next = next;
				script.frame = frame;
				script.particle = Host.Prefab("particle");
				button[name] = script.gameObject;
			}
			button["camera"].GetComponent<Dressupscene>().cameraButton = button["camera"];
			Host.Run(0.1f);
			int chosen = manager.characterList.FindIndex(girl => girl.activeInHierarchy);
			Assert.Single(manager.characterList, girl => girl.activeInHierarchy);
			Host.Tap(button["glasses"]);
			Host.Tap(button["toys"]);
			Assert.False(next.activeInHierarchy);
			Host.Tap(button["dress"]);
			Sprite dress = character.transform.Find("dress").GetComponent<SpriteRenderer>().sprite;
			// After glasses, toys and dress, next shows only for character 0; the others need
			// nikar as well.
			Assert.Equal(chosen != 0, next.activeInHierarchy);
			Host.Tap(button["nikar"]);
			Assert.True(next.activeInHierarchy);
			Assert.Contains(toys, toy => GameObject.Find(toy.name + "(Clone)") != null);
			// The list holds ten sprites, so ten more dress taps wrap back to the same sprite only
			// on the tenth.
			for (int tap = 1; tap <= 10; tap++) {
				Host.Tap(button["dress"]);
				Assert.Equal(tap == 10, dress == character.transform.Find("dress").GetComponent<SpriteRenderer>().sprite);
			}
			Host.Tap(button["camera"]);
			// The frame shows the frame list entry for the chosen character, here the shared
			// sprite at that index.
			Assert.Same(sprites[chosen], frame.GetComponent<SpriteRenderer>().sprite);
			Assert.True(frame.activeInHierarchy && !button["camera"].activeInHierarchy);
			Assert.False(button["dress"].GetComponent<BoxCollider2D>().enabled);
			first |= chosen == 0;
			// A later visit with another character shows that no choice carries over.
			other |= chosen != 0 && round > 0;
		}
		Assert.True(first && other);
		// Exactly one subfolder must exist, holding at least one screenshot*.png.
		Assert.NotEmpty(Directory.GetFiles(Assert.Single(Directory.GetDirectories(pictures)), "screenshot*.png"));
	}

	[Fact]
	public void AToyDroppedOnTheBinGoes() {
		Host.Start("dressupscene");
		Camera();
		Sprite("hand");
		GameObject bin = Tool<DragToy>("dust bin", null, 3, 0).gameObject;
		// The bin starts hidden and unclickable; pressing a toy is what reveals it.
		bin.GetComponent<SpriteRenderer>().enabled = bin.GetComponent<BoxCollider2D>().enabled = false;
		GameObject toy = Tool<DragToy>("toy", null, -3, 0).gameObject;
		Host.Press(toy);
		Assert.True(bin.GetComponent<SpriteRenderer>().enabled && bin.GetComponent<BoxCollider2D>().enabled);
		// Released at (0, 3), away from the bin at (3, 0), the toy stays and the bin hides again.
		Host.Move(new Vector3(0, 3, 0));
		Host.Run(0.1f);
		Host.Release();
		Assert.False(bin.GetComponent<SpriteRenderer>().enabled || bin.GetComponent<BoxCollider2D>().enabled);
		Assert.True(toy != null);
		// Dragged onto the bin, the toy is destroyed while still held, without a release, and the
		// bin plays its sound and hides.
		Host.Press(toy);
		Host.Move(new Vector3(3, 0, 0));
		Host.Run(0.1f);
		Assert.True(toy == null);
		Assert.True(bin.GetComponent<AudioSource>().isPlaying);
		Assert.False(bin.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void SwaddlingPassesTheHintFromFlapToFlap() {
		Host.Start("babyswadelscene");
		GameObject wrap = Obj("babyswadel", Obj("character"));
		BabySwadelScene manager = Obj("charactermanager").AddComponent<BabySwadelScene>();
		manager.charactersList = new List<GameObject> { Obj("baby") };
		manager.charactersList[0].SetActive(false);
		SpriteRenderer[] hint = { Sprite("hand1").GetComponent<SpriteRenderer>(), Sprite("hand2").GetComponent<SpriteRenderer>(), Sprite("hand3").GetComponent<SpriteRenderer>() };
		foreach (SpriteRenderer h in hint) { h.enabled = false; }
		// The flaps group carries markers 1 and 2 next to the three flaps.
		GameObject swadel = Tool<BabySwadelScene>("swadel").gameObject, flaps = Obj("flaps");
		Obj("1", flaps);
		Obj("2", flaps);
		// Flap animators start off; tapping a flap turns its animator on.
		foreach (string name in new[] { "right", "left", "lower" }) { Tool<BabySwadelScene>(name, flaps).GetComponent<Animator>().enabled = false; }
		Host.Run(0.1f);
		Assert.True(manager.charactersList[0].activeInHierarchy);
		// Before the swaddle button is tapped the wrap is at zero scale; the tap grows it to one
		// and hides the button.
		Assert.Equal(Vector3.zero, wrap.transform.localScale);
		Host.Tap(swadel);
		Assert.Equal(Vector3.one, wrap.transform.localScale);
		Assert.False(swadel.activeInHierarchy);
		// shown[i] is the expected hand1, hand2 and hand3 state after tapping order[i]: each tap
		// passes the hint on to the next hand, and the last tap clears all three.
		bool[][] shown = { new[] { false, true, false }, new[] { false, false, true }, new[] { false, false, false } };
		string[] order = { "right", "left", "lower" };
		Assert.True(hint[0].enabled);
		for (int i = 0; i < 3; i++) {
			GameObject flap = flaps.transform.Find(order[i]).gameObject;
			Host.Tap(flap);
			Assert.True(flap.GetComponent<Animator>().enabled);
			Assert.Equal(shown[i], new[] { hint[0].enabled, hint[1].enabled, hint[2].enabled });
		}
		// Tapping right again after all three leaves hand2 hidden, and within 1 s marker 1 is
		// removed.
		Host.Tap(flaps.transform.Find("right").gameObject);
		Assert.False(hint[1].enabled);
		Host.Run(1);
		Assert.Null(flaps.transform.Find("1"));
	}
}
