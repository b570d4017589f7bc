/*
 * A single drag component, placed on many tool objects, sends each mouse press, drag frame and
 * release to per-scene handlers that check both the loaded scene name and this object's own name.
 * While the button is held, the object follows the pointer; on every release
 * MommyDeliverTouchEnded snaps it back to startpoint, whatever the scene. Handlers show or hide
 * hint sprites, fade or scale a target on each drag frame, and on completion spawn the particle
 * prefab, remove this component and enable the next tool. The static showdirtcount carries shower
 * progress across instances, and the static eyeBallController.isdragging flag is set and cleared
 * with each press and release.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Every event calls all six scene handlers in a fixed order. Each handler tests the scene name
/// itself, so the handlers of the other scenes do nothing. Adding a scene means adding a handler
/// call to each of the three mouse callbacks.
/// </summary>
public class dragscriptgenaric : MonoBehaviour {


	/// <summary>
	/// Set on press and cleared on release; OnMouseDrag moves the object only while this is true.
	/// </summary>
	public bool isdraggging = false;
	/// <summary>
	/// Static, so the count is shared by every instance. It is set back to 0 when the shower
	/// finishes and when the minigame starts.
	/// </summary>
	public static int showdirtcount=0;
	/// <summary>
	/// Local position restored on every release. It is captured once in Start, but the throat-scene
	/// press handler overwrites its x (and zeroes z) for the openers and the light, so those tools
	/// return to a new spot.
	/// </summary>
	private Vector3 startpoint;
	//baby cord
	public List<GameObject> pointerList;
	//throat minigame
	public RuntimeAnimatorController minigamethinking;
	/// <summary>
	/// Read by ShowThinking at index tag-1; the throat minigame passes tags 1 to 5, so it needs at
	/// least five sprites in that order.
	/// </summary>
	public List<Sprite> thinkingList;
	/// <summary>
	/// Each entry must carry a BoxCollider2D and a SpriteRenderer; the shower fades them and counts
	/// each one that reaches zero alpha.
	/// </summary>
	public List<GameObject> showerDirtList;
	public List<GameObject> arrowList=null;
	//throat
	public GameObject xraybutton;
	//HandSurc
	public GameObject bandich;
	public GameObject cutter;
	public GameObject pickerleft;
	public GameObject pickerright;
	public GameObject pickercut;
	public GameObject cuttercut;
	public GameObject pickerpointer2;
	public GameObject pickerpointer1;
	public GameObject next;
	public GameObject particle;




	// Use this for initialization
	void Start () {
		// Recorded before any drag so that releases can put the tool back where the scene placed
		// it.
		startpoint = this.transform.localPosition;
		if (Application.loadedLevelName == "babycordscene") {
			pointerList=new List<GameObject>();
		}
		if (Application.loadedLevelName == "throatminigame") {
			// The counter is static and so survives scene loads; resetting it here makes each run
			// of the minigame start from zero cleared dirt.
			showdirtcount=0;
		}
	}
	
	void OnMouseDown()
	{
		isdraggging = true;
		eyeBallController.isdragging = true;
		// Handlers run in this order on press. Any handler that throws stops the ones after it,
		// since none of the calls are guarded.
		MommyDeliverTouchBegan();
		BabyCheckupTouchBegan();
		BabyCordTouchBegan ();
		ThroatMiniGameTouchBegan ();
		ThroatSceneTouchBegan ();
		HandSurgeryTouchBegan ();
	}
	void OnMouseDrag()
	{
		if(isdraggging)
		{
			// The pointer is turned into a world point 10 units in front of the main camera. The
			// per-scene move handlers run after this, so their clamps act on the new position in
			// the same frame.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
			MommyDeliverTouchMove ();
			BabyCheckupTouchMove ();
			BabyCordTouchMove ();
			ThroatMiniGameTouchMove ();
			ThroatSceneTouchMove ();
			HandSurgeryTouchMove ();
		}
	}
	void OnMouseUp()
	{
		isdraggging = false;
		eyeBallController.isdragging = false;
		// This handler resets the position for every scene before its own scene check, so it has
		// to stay in the release list even for scenes it does not otherwise handle.
		MommyDeliverTouchEnded ();
		BabyCheckupTouchEnded ();
		BabyCordTouchEnded ();
		ThroatMiniGameTouchEnded ();
		ThroatSceneTouchEnded ();
		HandSurgeryTouchEnded ();
	}
	void MommyDeliverTouchBegan()
	{
		if (Application.loadedLevelName == "momydeliveryscene") {
			if (this.gameObject.name == "stetho") {
				GameObject.Find ("point").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (this.gameObject.name == "injection") {
				GameObject.Find ("injectionpoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
		}
		if (Application.loadedLevelName == "momydeliveryrbcbackscene") {
			if (this.gameObject.name == "ecg-node") {
				GameObject.Find ("character").transform.Find ("ecgpoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (this.gameObject.name == "tube") {
				GameObject.Find ("creampoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (this.gameObject.name == "scaner") {
				// The scanner is audible, and the stomach collider is live, only while it is held;
				// the release handler sets the volume back to 0 and disables the collider.
				gameObject.GetComponent<AudioSource> ().volume = 1f;
				GameObject.Find ("character").transform.Find ("stomachrect").GetComponent<BoxCollider2D> ().enabled= true;
			}
		}
		if (Application.loadedLevelName == "momydeliveryBloodPressure") {
			if (this.gameObject.name == "drip") {
				GameObject.Find ("drippoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (this.gameObject.name == "tape") {
				GameObject.Find ("drippoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (this.gameObject.name == "oxygen") {
				GameObject.Find ("oxgenmaskpoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
		}
	}
	void MommyDeliverTouchMove()
	{
		if (Application.loadedLevelName == "momydeliveryrbcbackscene") {
			if (this.gameObject.name == "ecg-node") {
				// Only y is limited. For example, a pointer mapping to y = 3.5 leaves the tool at
				// y = 2. Assigning a Vector2 also sets z to 0.
				transform.position = new Vector2 (transform.position.x, Mathf.Clamp (transform.position.y, -4f, 2f));
			}
			if (this.gameObject.name == "scaner") {
				transform.position = new Vector2 (transform.position.x, Mathf.Clamp (transform.position.y, -4f, 2f));
			}
		}
		if (Application.loadedLevelName == "momydeliveryBloodPressure") {
			if (this.gameObject.name == "drip") {
				// The drip gets a lower ceiling of -1.5, so it cannot be lifted as high as the
				// other tools.
				transform.position = new Vector2 (transform.position.x, Mathf.Clamp (transform.position.y, -4f, -1.5f));
			}
			if (this.gameObject.name == "oxygen") {
				transform.position = new Vector2 (transform.position.x, Mathf.Clamp (transform.position.y, -4f, 2f));
			}
		}
	}
	void MommyDeliverTouchEnded()
	{
		transform.localPosition =startpoint;
		if (Application.loadedLevelName == "momydeliveryscene") {
			if (this.gameObject.name == "stetho") {
				GameObject.Find ("point").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (this.gameObject.name == "injection") {
				GameObject.Find ("injectionpoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
		}
		if (Application.loadedLevelName == "momydeliveryrbcbackscene") {
			if (this.gameObject.name == "ecg-node") {
				GameObject.Find ("character").transform.Find ("ecgpoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (this.gameObject.name == "tube") {
				GameObject.Find ("creampoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (this.gameObject.name == "scaner") {
				gameObject.GetComponent<AudioSource> ().volume = 0f;
				GameObject.Find ("character").transform.Find ("stomachrect").GetComponent<BoxCollider2D> ().enabled= false;
			}
		}
		if (Application.loadedLevelName == "momydeliveryBloodPressure") {
			if (this.gameObject.name == "drip") {
				GameObject.Find ("drippoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (this.gameObject.name == "tape") {
				GameObject.Find ("drippoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (this.gameObject.name == "oxygen") {
				GameObject.Find ("oxgenmaskpoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
		}
	}
	void BabyCheckupTouchBegan()
	{
		if(Application.loadedLevelName=="babycheckupscene"){
			if (this.gameObject.name == "cotton-bud") {
				GameObject.Find ("character").transform.Find ("bellypoint").GetComponent<SpriteRenderer> ().enabled = true;
				this.GetComponent<AudioSource> ().volume = 1;
			}
			if(this.gameObject.name== "injection2"){
				GameObject.Find ("character").transform.Find ("bellypoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
			// Any press in this scene shows the sad face, whichever tool it is; BabySmile on
			// release restores the smile.
			babySad ();
		}
	}
	void BabyCheckupTouchMove()
	{
		if (Application.loadedLevelName == "babycheckupscene" && this.gameObject.name == "cotton-bud") {
			GameObject point = GameObject.Find ("character").transform.Find ("bellypoint").gameObject;
			// Only frames in which the bud's collider covers the belly point's position count.
			// Each such frame lowers the red sprite's alpha by 0.01, so starting from 1 it takes
			// about 100 overlapping frames to clear. The colour's RGB is forced to white.
			if (this.GetComponent<BoxCollider2D> ().bounds.Contains (point.transform.position)) {
				GameObject red = GameObject.Find ("character").transform.Find ("red").gameObject;
				if (red.GetComponent<SpriteRenderer> ().color.a > 0f) {
					red.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, red.GetComponent<SpriteRenderer> ().color.a - 0.01f);
				}
			}
		}
	}
	void BabyCheckupTouchEnded()
	{
		if (Application.loadedLevelName == "babycheckupscene") {
			if (this.gameObject.name == "cotton-bud") {
				this.GetComponent<AudioSource> ().volume = 0f;
				GameObject.Find ("character").transform.Find ("bellypoint").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject red = GameObject.Find ("character").transform.Find ("red").gameObject;
				// Completion is checked only on release, not during the drag, so the step finishes
				// when the finger lifts after the red sprite is gone.
				if (red.GetComponent<SpriteRenderer> ().color.a <= 0f) {
					Instantiate (particle, Vector2.zero, Quaternion.identity);
					gameObject.GetComponent<Animator> ().enabled = false;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
					next.SetActive (true);
					// The unlock only moves the stored value from exactly 5 to 6, so a player
					// whose saved progress is already higher is not set back.
					if (PlayerPrefs.GetInt ("unlockedlevels") == 5) {
						PlayerPrefs.SetInt ("unlockedlevels", 6);
						PlayerPrefs.Save ();
					}
				} 
			}
			if(this.gameObject.name== "injection2"){
				GameObject.Find ("character").transform.Find ("bellypoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
			BabySmile ();
		} 
	}
	void BabyCordTouchBegan()
	{
		if (Application.loadedLevelName == "babycordscene") {
			if (this.gameObject.name == "towel") {
				gameObject.transform.Find ("towelbig").GetComponent<SpriteRenderer> ().enabled = true;
				this.GetComponent<AudioSource> ().volume=1;
			}
			if (this.gameObject.name == "babytape") {
				GameObject.Find ("character").transform.Find ("bellypoint").GetComponent<SpriteRenderer> ().enabled = true;

			}
			if (this.gameObject.name == "sezor") {
				gameObject.GetComponent<SpriteRenderer> ().enabled = true;
				// Finds a child with the same name as this object and hides it, while the object's
				// own sprite is shown.
				transform.Find (this.gameObject.name).GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("character").transform.Find ("scissorpoint").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (this.gameObject.name == "picker") {
				// Relies on the child order under cordparent: children 1 and 2 must each have a
				// "point" child. Alpha 1 shows the points; release sets it back to 0.
				GameObject.Find ("character").transform.Find ("cordparent").transform.GetChild (1).transform.Find("point").GetComponent<SpriteRenderer> ().color=new Color (1f,1f,1f,1f);
				GameObject.Find ("character").transform.Find ("cordparent").transform.GetChild (2).transform.Find("point").GetComponent<SpriteRenderer> ().color=new Color (1f,1f,1f,1f);

			}
		}
	}
	void BabyCordTouchMove()
	{
		if (Application.loadedLevelName == "babycordscene" && this.gameObject.name == "towel") {
			GameObject dirt = GameObject.Find ("character").transform.Find ("dirt").gameObject;
			if (this.GetComponent<BoxCollider2D> ().bounds.Contains (dirt.transform.position)) {
				if (dirt.GetComponent<SpriteRenderer> ().color.a > 0f) {
					// Each overlapping frame removes 0.06 alpha; from 1 that is 17 frames (after
					// 16 steps 0.04 remains, and the 17th goes below zero).
					dirt.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, dirt.GetComponent<SpriteRenderer> ().color.a - 0.06f);
				}
			}
		}
	}
	void BabyCordTouchEnded()
	{
		if (Application.loadedLevelName == "babycordscene") {
			if (this.gameObject.name == "towel") {
				this.GetComponent<AudioSource> ().volume=0;
				gameObject.transform.Find ("towelbig").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject dirt = GameObject.Find ("character").transform.Find ("dirt").gameObject;
				if (dirt.GetComponent<SpriteRenderer> ().color.a <= 0f) {
					this.gameObject.GetComponent<Animator> ().enabled = false;
					Instantiate (particle, Vector3.zero, Quaternion.identity);
					// Removing this component ends the towel's dragging for good. The rest of the
					// current release call still runs, and the picker's collider and animator are
					// switched on so it becomes the next usable tool.
					Destroy (this.gameObject.GetComponent<dragscriptgenaric>());
					GameObject.Find ("tools").transform.Find ("picker").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find ("tools").transform.Find ("picker").GetComponent<Animator> ().enabled = true;
				}
			}
			if (this.gameObject.name == "babytape") {
				GameObject.Find ("character").transform.Find ("bellypoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (this.gameObject.name == "sezor") {
				GameObject.Find ("character").transform.Find ("scissorpoint").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (this.gameObject.name == "picker") {
				GameObject.Find ("character").transform.Find ("cordparent").transform.GetChild (1).transform.Find("point").GetComponent<SpriteRenderer> ().color=new Color (1f,1f,1f,0f);
				GameObject.Find ("character").transform.Find ("cordparent").transform.GetChild (2).transform.Find("point").GetComponent<SpriteRenderer> ().color=new Color (1f,1f,1f,0f);

			}
		}
	}
	void ThroatMiniGameTouchBegan()
	{
		if (Application.loadedLevelName == "throatminigame") {
			if (this.gameObject.name == "shower") {
				// Turns the particle emission on while held; the release handler turns it off
				// again.
				transform.Find ("showerparticle").GetComponent<ParticleSystem> ().enableEmission= true;
				this.GetComponent<AudioSource> ().volume=1f;
				ShowThinking (1);
			}
			if (this.gameObject.name == "lazer") {
				transform.Find ("1").GetComponent<SpriteRenderer> ().enabled= true;
				ShowThinking (5);
			}
			if (this.gameObject.name == "picker") {
				ShowThinking (3);
			}
			if (this.gameObject.name == "vacume") {
				this.GetComponent<AudioSource> ().volume=1f;
				ShowThinking (2);
			}
			if (this.gameObject.name == "tube") {
				ShowThinking (4);
			}


		}
	}
	void ThroatMiniGameTouchMove()
	{
		if (Application.loadedLevelName == "throatminigame" && this.gameObject.name == "shower") {
			// The shower's x and y are tested against each dirt collider. A dirt loses 0.1 alpha
			// per frame while under the shower, so it needs roughly ten frames to clear. The alpha
			// > 0 guard means a cleared dirt is never counted twice. The break stops scanning the
			// other dirt for the rest of that frame once one is counted.
			foreach (GameObject dirt in  showerDirtList) {
				Bounds boundsD = dirt.GetComponent<BoxCollider2D> ().bounds;
				if (boundsD.Contains (new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y))) {
					if (dirt.GetComponent<SpriteRenderer> ().color.a > 0) {
						dirt.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, dirt.GetComponent<SpriteRenderer> ().color.a - 0.1f);
						if (dirt.GetComponent<SpriteRenderer> ().color.a <= 0f) {
							showdirtcount++;
							break;
						}

					}
				}
			}
		}
	}
	void ThroatMiniGameTouchEnded()
	{
		if (Application.loadedLevelName == "throatminigame") {
			if (this.gameObject.name == "shower") {
				transform.Find ("showerparticle").GetComponent<ParticleSystem> ().enableEmission= false;
				this.GetComponent<AudioSource> ().volume=0;
				// Four or more cleared dirt finish the shower step. The counter is reset, the tool
				// is greyed out and stripped of this component, and the vacuum is enabled as the
				// next tool.
				if (showdirtcount >= 4) {
					Instantiate (particle, Vector2.zero, Quaternion.identity);
					showdirtcount = 0;
					gameObject.GetComponent<SpriteRenderer> ().color=Color.gray;
					Destroy (gameObject.GetComponent<dragscriptgenaric> ());
					GetComponent<Animator> ().enabled = false;
					GameObject.Find ("tools").transform.Find ("vacume").GetComponent<BoxCollider2D> ().enabled = true;
					GameObject.Find ("tools").transform.Find ("vacume").GetComponent<Animator> ().enabled = true;
				}
			}
			if (this.gameObject.name == "lazer") {
				transform.Find ("1").GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (this.gameObject.name == "vacume") {
				this.GetComponent<AudioSource> ().volume=0;
			}
		}
	}
	void ThroatSceneTouchBegan()
	{
		if (Application.loadedLevelName == "throatscene") {
			if (gameObject.name == "opner1") {
				
				GameObject.Find("character").transform.Find ("opner3").transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= true;
				// Moving startpoint to x = 3 means the release snaps this opener to the right side
				// rather than to its original place. opner2 below mirrors this at x = -3 with a
				// flipped x scale.
				startpoint = new Vector3 (3f, startpoint.y, 0f);
				GetComponent<Animator> ().enabled = false;
				transform.localScale = new Vector3 (1f, 1f, 1f);
			}
			if (gameObject.name == "opner2") {
				startpoint = new Vector3 (-3f, startpoint.y, 0f);
				GameObject.Find("character").transform.Find ("opner4").transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= true;
				GetComponent<Animator> ().enabled = false;
				transform.localScale = new Vector3 (-1f, 1f, 1f);
			}
			if (gameObject.name == "light") {
				startpoint = new Vector3 (0f, startpoint.y, 0f);
				GetComponent<Animator> ().enabled = false;
				transform.localScale = new Vector3 (1f, 1f, 1f);
				// The light plays its sound once per press. The release handler does not stop it.
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("light2").transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= true;
			}
			if (gameObject.name == "sucker") {
				this.GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().Play ();
				GetComponent<Animator> ().enabled = false;
				transform.localScale = new Vector3 (1f, 1f, 1f);
				GameObject.Find("character").transform.Find ("waterpoint").GetComponent<SpriteRenderer> ().enabled= true;
			}
		}
	}
	void ThroatSceneTouchMove()
	{
		if (Application.loadedLevelName == "throatscene") {
		}
	}
	void ThroatSceneTouchEnded()
	{
		if (Application.loadedLevelName == "throatscene") {
			if (gameObject.name == "opner1") {
				GameObject.Find("character").transform.Find ("opner3").transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (gameObject.name == "opner2") {
				GameObject.Find("character").transform.Find ("opner4").transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (gameObject.name == "light") {
				GameObject.Find("light2").transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (gameObject.name == "sucker") {
				this.GetComponent<AudioSource> ().volume = 0f;
				GameObject.Find("character").transform.Find ("waterpoint").GetComponent<SpriteRenderer> ().enabled= false;
				// The step completes on a release at which the water's vertical scale is below
				// 0.1; otherwise the sucker stays usable.
				float waterscale=GameObject.Find ("character").transform.Find ("face").transform.Find ("water").transform.localScale.y;
				if(waterscale<0.1){
					gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
					Destroy (gameObject.GetComponent<dragscriptgenaric> ());
					xraybutton.SetActive (true);
				}
			}
		}
	}
	void HandSurgeryTouchBegan()
	{
		if (Application.loadedLevelName == "handsurgeryscene") {
			if (gameObject.name == "glue") {
				GameObject.Find ("skeletonhand").transform.Find ("gluerect").transform.Find("point").GetComponent<SpriteRenderer> ().enabled= true;
			} 
			// Either picker swaps the cut visuals on press, before the name-specific blocks below
			// also run for that picker.
			if (gameObject.name == "pickerright" || gameObject.name == "pickerleft") {
				cuttercut.SetActive (false);
				pickercut.SetActive (true);
			} 
			if (gameObject.name == "cutter") {
				GameObject.Find ("cutterhand").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (gameObject.name == "pyodineCotton") {
				this.GetComponent<AudioSource> ().volume=1;
				GameObject.Find ("cottonhand").GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (gameObject.name == "pickerright") {
				GameObject.Find ("hand").transform.Find (this.gameObject.name).transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= true;
				GetComponent<AudioSource> ().Play ();
			}
			if (gameObject.name == "pickerleft") {
				GameObject.Find ("hand").transform.Find (this.gameObject.name).transform.Find ("point").GetComponent<SpriteRenderer> ().enabled= true;
				GetComponent<AudioSource> ().Play ();
			}
			if (gameObject.name == "smallBoneCatcher1") {
				pickerpointer1.GetComponent<SpriteRenderer> ().enabled= true;
			}
			if (gameObject.name == "smallBoneCatcher2") {
				pickerpointer2.GetComponent<SpriteRenderer> ().enabled= true;
			}
			if (gameObject.name == "nedle") {
				GameObject.Find ("needlepointer").GetComponent<SpriteRenderer> ().enabled= true;
			}
			if (gameObject.name == "cooton") {
				GameObject.Find ("needlepointer").GetComponent<SpriteRenderer> ().enabled= true;
				this.GetComponent<AudioSource> ().volume=1;
			}
		}
	}
	void HandSurgeryTouchMove()
	{
		if (Application.loadedLevelName == "handsurgeryscene") {
			// The cutter grows the cut only while HandSurgeryScene.flagcutter is true. Each frame
			// adds 0.005 to the y scale, so from 0.5 it takes 100 frames to reach 1. The < 1 test
			// runs before the add, so the final scale can overshoot 1 slightly.
			if (gameObject.name == "cutter" && HandSurgeryScene.flagcutter) {
				GameObject cut = GameObject.Find ("hand").transform.Find ("cutrect").transform.Find ("cuttercut").gameObject;
				if (cut.transform.localScale.y < 1) {
					cut.transform.localScale = new Vector3 (1f, cut.transform.localScale.y + 0.005f, 1f);
				}
			}
			if (gameObject.name == "pyodineCotton") {
				GameObject bump = GameObject.Find ("hand").transform.Find ("bumprect").transform.Find("bump").gameObject;
				if (bump.transform.parent.GetComponent<BoxCollider2D> ().bounds.Contains (transform.Find ("cottonedge").transform.position)) {
					// While the cotton's edge is inside the bump's parent collider, both axes
					// shrink by 0.01 per frame. From a scale of 1, y drops below 0.3 after about
					// 71 frames, and the step then finishes during the drag rather than on
					// release.
					if (bump.transform.localScale.y > 0) {
						bump.transform.localScale = new Vector3 (bump.transform.localScale.x-0.01f, bump.transform.localScale.y-0.01f, 1f);
						if (bump.transform.localScale.y < 0.3) {
							GameObject.Find ("cottonhand").GetComponent<SpriteRenderer> ().enabled= false;
							this.GetComponent<AudioSource> ().volume=0;
							Instantiate (particle, Vector2.zero, Quaternion.identity);
							bump.SetActive (false);
							gameObject.GetComponent<SpriteRenderer> ().enabled = false;
							// Removing the script and collider mid-drag ends this tool's
							// interaction for good, so OnMouseUp won't clear the eyes' drag flag;
							// it is cleared here. The cutter then takes over.
							eyeBallController.isdragging = false;
							Destroy (gameObject.GetComponent<dragscriptgenaric> ());
							Destroy (gameObject.GetComponent<BoxCollider2D> ());
							cutter.SetActive (true);
						}
					}
				}
			}
			if (gameObject.name == "cooton") {
				GameObject scar = GameObject.Find ("stichhand").transform.Find ("scar").gameObject;
				// Uses the child "edge" as the contact point; each frame it sits inside the scar
				// collider, the scar's alpha drops by 0.03, about 34 frames from 1 to cleared.
				if (scar.GetComponent<BoxCollider2D> ().bounds.Contains (transform.Find ("edge").transform.position)) {
					if (scar.GetComponent<SpriteRenderer> ().color.a  > 0) {
						scar.GetComponent<SpriteRenderer> ().color= new Color (1f, 1f, 1f, scar.GetComponent<SpriteRenderer> ().color.a-0.03f);
					}
				}
			}
		}
	}

	void HandSurgeryTouchEnded()
	{
		if (Application.loadedLevelName == "handsurgeryscene") {
			if (gameObject.name == "cutter") {
				GameObject.Find ("cutterhand").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (gameObject.name == "smallBoneCatcher1") {
				pickerpointer1.GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (gameObject.name == "smallBoneCatcher2") {
				pickerpointer2.GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (gameObject.name == "pyodineCotton") {
				this.GetComponent<AudioSource> ().volume=0;
				GameObject.Find ("cottonhand").GetComponent<SpriteRenderer> ().enabled = false;
			}
			if (gameObject.name == "cutter") {
				GameObject cut = GameObject.Find ("hand").transform.Find ("cutrect").transform.Find ("cuttercut").gameObject;
				// Completion needs the cut grown to full height by the time the cutter is
				// released. The pickers are then activated as the next tools.
				if (cut.transform.localScale.y >= 1) {
					gameObject.GetComponent<SpriteRenderer> ().enabled =false;
					Destroy (gameObject.GetComponent<dragscriptgenaric> ());
					Instantiate (particle, Vector2.zero, Quaternion.identity);
					pickerleft.SetActive (true);
					pickerright.SetActive (true);
				}
			}
			if (gameObject.name == "glue") {
				GameObject.Find("skeletonhand").transform.Find ("gluerect").transform.Find("point").GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (gameObject.name == "cooton") {
				GameObject scar = GameObject.Find ("stichhand").transform.Find ("scar").gameObject;
				if(scar.GetComponent<SpriteRenderer>().color.a<=0f){
					// Destroy is deferred to the end of the frame, so the second "cooton" block
					// below still runs in this same call and silences the audio and hides the
					// needle pointer.
					Destroy (gameObject, 0f);
					bandich.SetActive (true);
				}

			}
			if (gameObject.name == "nedle") {
				GameObject.Find ("needlepointer").GetComponent<SpriteRenderer> ().enabled= false;
			}
			if (gameObject.name == "cooton") {
				this.GetComponent<AudioSource> ().volume=0;
				GameObject.Find ("needlepointer").GetComponent<SpriteRenderer> ().enabled= false;
			}
		}
	}
	/// <summary>
	/// Swaps the face sprites under character/face. The baby checkup release calls it on every
	/// release in that scene.
	/// </summary>
	void BabySmile()
	{
		GameObject.Find ("character").transform.Find ("face").transform.Find ("och").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("character").transform.Find ("face").transform.Find ("smile").GetComponent<SpriteRenderer> ().enabled = true;
	}
	void babySad()
	{
		GameObject.Find ("character").transform.Find ("face").transform.Find ("och").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("character").transform.Find ("face").transform.Find ("smile").GetComponent<SpriteRenderer> ().enabled = false;
	}
	/// <summary>
	/// The tag is 1-based and picks sprite tag-1 from thinkingList. DestroyImmediate removes the
	/// old Animator at once, before AddComponent runs, because a plain Destroy would leave it in
	/// place until the end of the frame. The new Animator then starts minigamethinking from its
	/// beginning on every pickup.
	/// </summary>
	void ShowThinking(int tag)
	{
		GameObject.Find ("thinking").GetComponent<SpriteRenderer>().sprite=thinkingList[tag-1];
		GameObject.Find ("thinking").GetComponent<SpriteRenderer>().enabled=true;
		DestroyImmediate (GameObject.Find ("thinking").GetComponent<Animator> ());
		GameObject.Find ("thinking").AddComponent<Animator> ().runtimeAnimatorController=minigamethinking;
	}

}
