/*
 * Plays the hand and throat levels through Host: each test starts a named scene, builds the
 * objects its scripts need with the Stage helpers, then advances time, taps or drags and checks
 * what is shown, which level is loaded and the saved unlockedlevels count. The splash test runs
 * one body over two scenes that share a flow. The surgery test wires nine drag tools to shared
 * targets and plays them in surgery order, each step revealing the next tool or target. Many
 * objects are created only by name and never referenced again, so their names alone tie them to
 * the scripts under test.
 */
using UnityEngine;
using Xunit;
using static Stage;

public class ArmTests {
	/// <summary>
	/// Builds a T tool under parent at (x, y) and gives it a child sprite named point, which is the
	/// marker carried by the surgery target spots, then returns the component so its fields can be
	/// wired.
	/// </summary>
	static T Spot<T>(string name, GameObject parent, float x, float y) where T : MonoBehaviour, new() {
		T spot = Tool<T>(name, parent, x, y);
		Sprite("point", spot.gameObject);
		return spot;
	}

	[Fact]
	public void SplashShowsTheCharacterZoomsAndLoadsTheLevel() {
		// Both splash scenes run the same steps, so one body checks each with its own component
		// type and its own next level.
		foreach (string scene in new[] { "handsplashscene", "throatscenesplash" }) {
			Host.Start(scene);
			// The Animator starts off, so the asserts can see the splash turn it on when the zoom
			// begins.
			Camera().gameObject.AddComponent<Animator>().enabled = false;
			GameObject manager = Obj("charactermanager");
			var characters = new System.Collections.Generic.List<GameObject> { Obj("a"), Obj("b") };
			characters[0].SetActive(false);
			characters[1].SetActive(false);
			if (scene == "handsplashscene") {
				manager.AddComponent<HandSplashScene>().characterList = characters;
			} else {
				manager.AddComponent<ThroatSceneSplash>().characterList = characters;
			}
			// A selection of 2 must show characters[1] and leave characters[0] hidden, so the
			// selection counts from one.
			characterSelectionScene.CharacterSelected = 2;
			// Timing: nothing zooms at 4.9 s, the Animator and a CCMoveTo are on by 5.1 s, the
			// scene is unchanged at 10.9 s and switched by 11.1 s.
			Host.Run(4.9f);
			Assert.True(characters[1].activeInHierarchy && !characters[0].activeInHierarchy);
			Assert.False(UnityEngine.Camera.main.GetComponent<Animator>().enabled);
			Host.Run(0.2f);
			Assert.True(UnityEngine.Camera.main.GetComponent<Animator>().enabled);
			Assert.NotNull(UnityEngine.Camera.main.GetComponent<CCMoveTo>());
			Host.Run(5.8f);
			Assert.Equal(scene, Application.loadedLevelName);
			Host.Run(0.2f);
			Assert.Equal(scene == "handsplashscene" ? "handxrayscene" : "throatscene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TappingTheHandShowsTheXrayThenTheSurgery() {
		Host.Start("handxrayscene");
		Camera();
		// The hand sits on an arm sprite; a tap must hide both renderers and show the xray.
		handXrayscene hand = Tool<handXrayscene>("hand", Sprite("arm"));
		hand.xray = Obj("xray");
		GameObject blink = Obj("blink", hand.xray);
		hand.xray.SetActive(false);
		Host.Tap(hand.gameObject);
		Assert.False(hand.GetComponent<SpriteRenderer>().enabled || hand.transform.parent.GetComponent<SpriteRenderer>().enabled);
		Assert.True(hand.xray.activeInHierarchy);
		// After the tap the blink child survives 5.9 s but is destroyed by 6.1 s; the surgery
		// scene loads between 7.9 s and 8.0 s.
		Host.Run(5.9f);
		Assert.True(blink != null);
		Host.Run(0.2f);
		Assert.True(blink == null);
		Host.Run(1.8f);
		Assert.Equal("handxrayscene", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("handsurgeryscene", Application.loadedLevelName);
	}

	[Fact]
	public void SurgeryRunsFromTheCottonToTheBandageAndUnlocksLevel2() {
		Host.Start("handsurgeryscene");
		// Starting from a saved 1, finishing with the bandage must raise the count to 2.
		PlayerPrefs.SetInt("unlockedlevels", 1);
		Camera();
		GameObject particle = Host.Prefab("particle");
		Sprite("cottonhand");
		Sprite("cutterhand");
		GameObject hand = Obj("hand", null, 0, 2), tools = Obj("tools", null, 0, -4);
		GameObject bump = Obj("bump", Tool<HandSurgeryScene>("bumprect", hand, -4, 0).gameObject);
		GameObject cut = Obj("cuttercut", Spot<HandSurgeryScene>("cutrect", hand, -2, 0).gameObject);
		cut.transform.localScale = new Vector3(1, 0, 1);
		Spot<HandSurgeryScene>("pickerleft", hand, 0, 0);
		Spot<HandSurgeryScene>("pickerright", hand, 2, 0);
		HandSurgeryScene pointer1 = Spot<HandSurgeryScene>("pickerpointer1", null, 4, 2);
		HandSurgeryScene pointer2 = Spot<HandSurgeryScene>("pickerpointer2", null, 6, 2);
		GameObject skeleton = Obj("skeletonhand"), stich = Obj("stichhand", null, 3, 0);
		HandSurgeryScene glueRect = Spot<HandSurgeryScene>("gluerect", skeleton, -4, 0);
		glueRect.stichhand = stich;
		HandSurgeryScene needlePointer = Spot<HandSurgeryScene>("needlepointer", null, -1, 0);
		needlePointer.stichhand = stich;
		GameObject scar = Tool<HandSurgeryScene>("scar", stich).gameObject;
		scar.GetComponent<SpriteRenderer>().enabled = false;
		HandSurgeryScene bandich = Obj("bandich").AddComponent<HandSurgeryScene>();
		bandich.particle = particle;
		bandich.next = Obj("next");
		bandich.gameObject.SetActive(false);
		bandich.next.SetActive(false);
		// FindObjectsOfType returns only active objects, so this runs before skeleton and stich
		// are deactivated, letting gluerect and scar get their fields; bandich is already inactive
		// and gets its particle directly.
		foreach (HandSurgeryScene spot in Object.FindObjectsOfType(typeof(HandSurgeryScene)) as HandSurgeryScene[]) {
			spot.particle = particle;
			spot.skeletonhand = skeleton;
		}
		skeleton.SetActive(false);
		stich.SetActive(false);

		string[] names = { "pyodineCotton", "cutter", "pickerleft", "pickerright", "smallBoneCatcher1", "smallBoneCatcher2", "glue", "nedle", "cooton" };
		dragscriptgenaric[] tool = new dragscriptgenaric[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// Tools sit 1.5 apart from x = -6, so index 0 is at -6 and index 8 at 6; tools 4 to 8
			// start with their colliders off.
			tool[i] = Tool<dragscriptgenaric>(names[i], tools, i * 1.5f - 6, 0);
			tool[i].particle = particle;
			tool[i].cuttercut = cut;
			tool[i].pickercut = Obj("pickercut");
			tool[i].pickerpointer1 = pointer1.gameObject;
			tool[i].pickerpointer2 = pointer2.gameObject;
			tool[i].bandich = bandich.gameObject;
			if (i > 3) { tool[i].GetComponent<BoxCollider2D>().enabled = false; }
		}
		tool[0].cutter = tool[1].gameObject;
		tool[1].pickerleft = tool[2].gameObject;
		tool[1].pickerright = tool[3].gameObject;
		Obj("cottonedge", tool[0].gameObject);
		Obj("edge", tool[8].gameObject);
		// Cutter and both pickers start inactive; each appears only once the step before it is
		// done.
		for (int i = 1; i <= 3; i++) { tool[i].gameObject.SetActive(false); }

		// Targets on the hand are raised by its y of 2, so bumprect at local (-4, 0) is hit at
		// world (-4, 2).
		Host.Drag(tool[0].gameObject, new Vector3(-4, 2, 0), 1.5f);
		Assert.False(bump.activeInHierarchy);
		Assert.True(tool[1].gameObject.activeInHierarchy);
		// A 1 s cutter stroke reveals nothing; a further 2.5 s stroke reveals both pickers.
		Host.Drag(tool[1].gameObject, new Vector3(-2, 2, 0), 1);
		Assert.False(tool[2].gameObject.activeInHierarchy);
		Host.Drag(tool[1].gameObject, new Vector3(-2, 2, 0), 2.5f);
		Assert.True(tool[2].gameObject.activeInHierarchy && tool[3].gameObject.activeInHierarchy);
		// The skeleton appears only once both pickers are placed, left first and then right.
		Host.Drag(tool[2].gameObject, new Vector3(0, 2, 0), 0.1f);
		Assert.False(skeleton.activeInHierarchy);
		Host.Drag(tool[3].gameObject, new Vector3(2, 2, 0), 0.1f);
		Assert.True(skeleton.activeInHierarchy);
		Host.Drag(tool[4].gameObject, new Vector3(4, 2, 0), 0.1f);
		Host.Drag(tool[5].gameObject, new Vector3(6, 2, 0), 0.1f);
		Assert.Equal(new Vector3(6, 2, 0), tool[5].transform.position);
		Host.Drag(tool[6].gameObject, new Vector3(-4, 0, 0), 0.1f);
		Assert.True(stich.activeInHierarchy);
		// The needle on its pointer at (-1, 0) shows the scar and hides the pointer.
		Host.Drag(tool[7].gameObject, new Vector3(-1, 0, 0), 0.1f);
		Assert.True(scar.GetComponent<SpriteRenderer>().enabled);
		Assert.False(needlePointer.GetComponent<SpriteRenderer>().enabled);
		// The cotton goes on the stitched hand at (3, 0); within 0.1 s the next button shows and
		// the unlock is saved.
		Host.Drag(tool[8].gameObject, new Vector3(3, 0, 0), 1);
		Host.Run(0.1f);
		Assert.True(bandich.next.activeInHierarchy);
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedlevels"));
	}

	[Fact]
	public void TheBandageRaisesOnlyASaved1() {
		Host.Start("handsurgeryscene");
		// A saved 3 must stay 3, because the bandage raises only a saved 1.
		PlayerPrefs.SetInt("unlockedlevels", 3);
		HandSurgeryScene bandich = Obj("bandich").AddComponent<HandSurgeryScene>();
		bandich.particle = Host.Prefab("particle");
		bandich.next = Obj("next");
		Host.Run(0.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedlevels"));
	}
}
