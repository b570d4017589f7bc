/*
 * Plays the mommy delivery levels in order: the check-up with stethoscope and injection, the
 * blood-cell shooting game, the ECG, cream and scan, and the baby search that unlocks level 4.
 * Each test builds the named objects a scene needs through the Stage helpers, drives touches and
 * time through Host, and asserts the steps between, the saved unlock and the scene loaded next.
 * Scope builds the sniper view that both the shooting game and the baby search use, with every
 * arrow button carrying the same target as the scope.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Stage;

public class DeliveryTests {
	[Fact]
	public void CheckUpListensInjectsAndMovesOnToTheBloodCells() {
		Host.Start("momydeliveryscene");
		Camera();
		GameObject particle = Host.Prefab("particle"), tools = Obj("tools", null, 0, -4);
		ApplyStethoscope point = Tool<ApplyStethoscope>("point", null, -3, 2);
		point.particle = particle;
		point.heart = Sprite("heart");
		// Volume starts at 0 so the asserts can see the heartbeat raise it to 1 while listening
		// and drop it back to 0.
		point.heart.AddComponent<AudioSource>().volume = 0;
		ApplyStethoscope injectionPoint = Tool<ApplyStethoscope>("injectionpoint", null, 3, 2);
		MommyDeliveryScene big = Tool<MommyDeliveryScene>("injectionbig");
		injectionPoint.injectionbig = big.gameObject;
		Obj("2", big.gameObject);
		Obj("3", big.gameObject);
		big.injectiontray = Obj("tray");
		big.injectiontray.AddComponent<MoveInjectiontrayOut>();
		big.injectiontray.SetActive(false);
		// The big injection and its tray start hidden; the injection drag is what reveals the big
		// view.
		big.gameObject.SetActive(false);
		GameObject stetho = Tool<dragscriptgenaric>("stetho", tools, -3, 0).gameObject;
		GameObject injection = Tool<dragscriptgenaric>("injection", tools, 3, 0).gameObject;
		// The injection is locked until listening ends, between 2.7 s and 2.9 s after the
		// stethoscope lands.
		injection.GetComponent<BoxCollider2D>().enabled = false;
		Host.Drag(stetho, new Vector3(-3, 2, 0), 0.1f);
		Host.Run(2.7f);
		Assert.Equal(1, point.heart.GetComponent<AudioSource>().volume);
		Assert.False(injection.GetComponent<BoxCollider2D>().enabled);
		Host.Run(0.2f);
		Assert.Equal(0, point.heart.GetComponent<AudioSource>().volume);
		Assert.True(injection.GetComponent<BoxCollider2D>().enabled);
		Host.Drag(injection, new Vector3(3, 2, 0), 0.1f);
		Assert.True(big.gameObject.activeInHierarchy);
		// Three taps on the big injection: after two the tray is still hidden, the third hides the
		// big view and shows the tray.
		Host.Tap(big.gameObject);
		Host.Tap(big.gameObject);
		Assert.False(big.injectiontray.activeInHierarchy);
		Host.Tap(big.gameObject);
		Assert.True(big.injectiontray.activeInHierarchy);
		Assert.False(big.gameObject.activeInHierarchy);
		// The tray has moved to positive x by 3.5 s, and rbcminigame loads within a further 0.7 s.
		Host.Run(3.5f);
		Assert.True(big.injectiontray.transform.position.x > 0);
		Host.Run(0.7f);
		Assert.Equal("rbcminigame", Application.loadedLevelName);
	}

	/// <summary>
	/// The scope on sniperbg, which the arrow buttons under control move, and the target it looks for.
	/// </summary>
	static GameObject Scope(GameObject target) {
		SniperControl scope = Tool<SniperControl>("sniperbg");
		scope.target = target;
		GameObject control = Obj("control", null, 0, -9);
		// Only up, left and right are built, which is enough to reach either target the tests use.
		foreach (string arrow in new[] { "up", "left", "right" }) { Tool<SniperControl>(arrow, control).target = target; }
		return control;
	}

	[Fact]
	public void ShootingSixGermsEndsTheBloodCellGame() {
		Host.Start("rbcminigame");
		Camera();
		Obj("killsound").AddComponent<AudioSource>();
		GameObject target = Obj("target", null, -2, 3);
		target.AddComponent<BoxCollider2D>();
		GameObject control = Scope(target);
		GameObject bar = Sprite("pilus-bar");
		// Five bar slots start hidden; each germ shot reveals one more.
		for (int i = 1; i <= 5; i++) { Sprite(i.ToString(), bar).GetComponent<SpriteRenderer>().enabled = false; }
		RBCMiniGame manager = Obj("gamemanger").AddComponent<RBCMiniGame>();
		// The manager starts disabled; it turns on between 0.5 s and 1.7 s after the scope settles
		// on the target, and the controls are hidden by then.
		manager.enabled = false;
		manager.smokeparticle = Host.Prefab("smoke");
		manager.BloodCells = new List<GameObject>();
		for (int i = 0; i < 3; i++) {
			GameObject cell = Host.Prefab("cell");
			cell.AddComponent<BoxCollider2D>();
			cell.AddComponent<RBCMiniGame>().smokeparticle = manager.smokeparticle;
			manager.BloodCells.Add(cell);
		}
		GameObject scope = GameObject.Find("sniperbg");
		// The scope moves right, back left and up until it sits exactly on the target at (-2, 3).
		Host.Press(control.transform.Find("right").gameObject);
		Host.Run(3);
		Host.Release();
		Assert.Equal(2, scope.transform.position.x);
		Host.Press(control.transform.Find("left").gameObject);
		Host.Run(3);
		Host.Release();
		Host.Press(control.transform.Find("up").gameObject);
		Host.Run(1);
		Host.Release();
		Assert.Equal(scope.transform.position, target.transform.position);
		Host.Run(0.5f);
		Assert.False(manager.enabled);
		Host.Run(1.2f);
		Assert.True(manager.enabled);
		Assert.False(control.activeInHierarchy);
		int germs = 0;
		bool popped = false;
		// Each 0.2 s round taps at most one object: any germ named 1, otherwise one cell that is
		// not the manager, once only, until the level changes or 300 rounds pass.
		for (int round = 0; round < 300 && Application.loadedLevelName == "rbcminigame"; round++) {
			Host.Run(0.2f);
			foreach (RBCMiniGame cell in Object.FindObjectsOfType(typeof(RBCMiniGame)) as RBCMiniGame[]) {
				if (cell.name == "1" || (cell.name != "gamemanger" && !popped)) {
					// popped records the single tap on a plain blood cell; germs counts germ taps
					// only.
					popped |= cell.name != "1";
					germs += cell.name == "1" ? 1 : 0;
					Host.Tap(cell.gameObject);
					// After n germs the first n slots are shown, for example slots 1 to 3 after
					// three; the check stops at six because five slots cannot show a sixth.
					for (int i = 1; i <= 5 && germs < 6; i++) { Assert.Equal(i <= germs, bar.transform.Find(i.ToString()).GetComponent<SpriteRenderer>().enabled); }
					break;
				}
			}
		}
		Assert.Equal(6, germs);
		Assert.True(popped);
		Assert.Equal("momydeliveryrbcbackscene", Application.loadedLevelName);
	}

	[Fact]
	public void EcgCreamAndScanLeadToTheBabySearch() {
		Host.Start("momydeliveryrbcbackscene");
		Camera();
		GameObject particle = Host.Prefab("particle"), character = Obj("character"), tools = Obj("tools", null, 0, -4);
		Tool<ApplyStethoscope>("ecgpoint", character, -3, 1).particle = particle;
		ApplyStethoscope stomach = Tool<ApplyStethoscope>("stomachrect", character, 0, -1);
		// The stomach starts unclickable and the baby TV and its camera start hidden.
		stomach.GetComponent<BoxCollider2D>().enabled = false;
		stomach.babytv = Obj("babytv");
		stomach.babytv.SetActive(false);
		Camera tvCamera = Obj("babytvcamera").AddComponent<Camera>();
		tvCamera.enabled = false;
		GameObject ecg = Obj("ecg", null, 0, 9);
		Sprite("ecg-line", ecg).AddComponent<AudioSource>();
		Sprite("creampoint");
		ApplyStethoscope cream = Tool<ApplyStethoscope>("cream", null, 3, 1);
		string[] names = { "ecg-node", "tube", "scaner" };
		GameObject[] tool = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			tool[i] = Tool<dragscriptgenaric>(names[i], tools, i * 2 - 2, 0).gameObject;
			// Only the ECG node starts usable; tube and scanner wait for earlier steps.
			tool[i].GetComponent<BoxCollider2D>().enabled = i == 0;
		}
		Host.Drag(tool[0], new Vector3(-3, 1, 0), 0.1f);
		Host.Run(1.1f);
		// 1.1 s after the node lands, the ECG panel has slid down from y = 9 to 4.99.
		Assert.Equal(new Vector3(0, 4.99f, 0), ecg.transform.position);
		Host.Run(5.7f);
		// The tube unlocks between 6.8 s and 7.0 s after the node lands.
		Assert.False(tool[1].GetComponent<BoxCollider2D>().enabled);
		Host.Run(0.2f);
		Assert.True(tool[1].GetComponent<BoxCollider2D>().enabled);
		Host.Drag(tool[1], new Vector3(3, 1, 0), 0.1f);
		Assert.True(cream.GetComponent<SpriteRenderer>().enabled);
		// Holding the cream for 1 s does not unlock the scanner; after 5 s in total its y scale is
		// past 2.98 and the scanner unlocks.
		Host.Press(cream.gameObject);
		Host.Run(1);
		Host.Release();
		Assert.False(tool[2].GetComponent<BoxCollider2D>().enabled);
		Host.Press(cream.gameObject);
		Host.Run(4);
		Host.Release();
		Assert.True(cream.transform.localScale.y > 2.98f);
		Assert.True(tool[2].GetComponent<BoxCollider2D>().enabled);
		// Touching the stomach at (0, -1) shows the TV at once, but the TV camera turns on only
		// after the scan goes on for 1.5 s, zoomed below an orthographic size of 5.
		Host.Press(tool[2]);
		Host.Move(new Vector3(0, -1, 0));
		Host.Run(0.1f);
		Assert.True(stomach.babytv.activeInHierarchy);
		Assert.False(tvCamera.enabled);
		Host.Move(new Vector3(5, -1, 0));
		Host.Run(1.5f);
		Host.Release();
		Assert.True(tvCamera.enabled);
		Assert.True(tvCamera.orthographicSize < 5);
		Host.Run(0.6f);
		Assert.Equal("babysearchscene", Application.loadedLevelName);
	}

	[Fact]
	public void FindingTheBabyUnlocksLevel4OnlyFromASaved3() {
		// Each pair is (saved, after): a saved 3 becomes 4, while a saved 5 is left unchanged.
		foreach (var (saved, after) in new[] { (3, 4), (5, 5) }) {
			Host.Start("babysearchscene");
			PlayerPrefs.SetInt("unlockedlevels", saved);
			Camera();
			Music();
			GameObject baby = Tool<ShowBaby>("baby", null, 0, 3).gameObject;
			GameObject control = Scope(baby);
			ShowBaby show = Obj("gamemanager").AddComponent<ShowBaby>();
			// The manager starts disabled and turns on once 2 s of up has brought the scope onto
			// the baby at (0, 3).
			show.enabled = false;
			show.blackbg = Obj("blackbg");
			show.control = control;
			Host.Press(control.transform.Find("up").gameObject);
			Host.Run(2);
			Host.Release();
			Assert.True(show.enabled);
			Assert.Equal(new Vector3(0, 3, 0), GameObject.Find("sniperbg").transform.position);
			Host.Run(2.1f);
			// The black background and controls are destroyed within 2.1 s, the unlock is saved by
			// 5.1 s and the selection scene loads by 6.2 s.
			Assert.True(show.blackbg == null && control == null);
			Host.Run(3);
			Assert.Equal(after, PlayerPrefs.GetInt("unlockedlevels"));
			Host.Run(1.1f);
			Assert.Equal("selectionscene", Application.loadedLevelName);
		}
	}
}
