using UnityEngine;

/// <summary>
/// The hand surgery scene's drop spots, told apart by GameObject name together with the name of the
/// tool entering the trigger. A correct drop hides the spot's point and unlocks the next tool under
/// "tools"; the pickers, bone catchers and needle are pinned there by removing their
/// dragscriptgenaric, while the glue goes back to its place. The chain runs pickers, bone catchers,
/// glue, needle and cotton; bandich, shown once the scar is clean, ends the level.
/// </summary>
public class HandSurgeryScene : MonoBehaviour {
	/// <summary>
	/// Set while the cutter is on the cut line (hand/cutrect); dragscriptgenaric grows the cut only
	/// then.
	/// </summary>
	public static bool flagcutter=false;
	/// <summary>
	/// Static so both picker spots add to one count; reset once both pickers are in.
	/// </summary>
	static int pickercount=0;
	public GameObject skeletonhand;
	public GameObject stichhand;
	public GameObject next;
	public GameObject particle;

	void Start () {
		if(gameObject.name=="bandich"){
			Instantiate(particle,Vector3.zero,Quaternion.identity);
			next.SetActive(true);
			// Raises the unlock to 2 only from exactly 1.
			if(PlayerPrefs.GetInt("unlockedlevels")==1){
				PlayerPrefs.SetInt("unlockedlevels",2);
				PlayerPrefs.Save();
			}
		}
	}
	void OnTriggerEnter2D(Collider2D col){
		if(gameObject.name=="cutrect" && col.gameObject.name=="cutter"){
			flagcutter=true;
		}
		// Each picker goes on the spot of its own name under hand.
		if((gameObject.name=="pickerleft" && col.gameObject.name=="pickerleft") || (gameObject.name=="pickerright" && col.gameObject.name=="pickerright")){
			PinTool(col);
			transform.Find("point").GetComponent<SpriteRenderer>().enabled=false;
			pickercount++;
			if(pickercount>=2){
				pickercount=0;
				Instantiate(particle,Vector3.zero,Quaternion.identity);
				skeletonhand.SetActive(true);
				UnlockTool("smallBoneCatcher1");
			}
		}
		if(gameObject.name=="pickerpointer1" && col.gameObject.name=="smallBoneCatcher1"){
			PinTool(col);
			GetComponent<SpriteRenderer>().enabled=false;
			UnlockTool("smallBoneCatcher2");
		}
		if(gameObject.name=="pickerpointer2" && col.gameObject.name=="smallBoneCatcher2"){
			PinTool(col);
			GetComponent<SpriteRenderer>().enabled=false;
			UnlockTool("glue");
		}
		if(gameObject.name=="gluerect" && col.gameObject.name=="glue"){
			transform.Find("point").GetComponent<SpriteRenderer>().enabled=false;
			Instantiate(particle,Vector3.zero,Quaternion.identity);
			stichhand.SetActive(true);
			UnlockTool("nedle");
		}
		if(gameObject.name=="needlepointer" && col.gameObject.name=="nedle"){
			PinTool(col);
			GetComponent<SpriteRenderer>().enabled=false;
			stichhand.transform.Find("scar").GetComponent<SpriteRenderer>().enabled=true;
			UnlockTool("cooton");
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if(gameObject.name=="cutrect" && col.gameObject.name=="cutter"){
			flagcutter=false;
		}
	}
	/// <summary>
	/// The tool stays on this spot: its drag component goes before the release can send it home.
	/// </summary>
	void PinTool(Collider2D col){
		Destroy(col.GetComponent<dragscriptgenaric>());
		col.transform.position=transform.position;
	}
	void UnlockTool(string name){
		GameObject.Find("tools").transform.Find(name).GetComponent<Animator>().enabled=true;
		GameObject.Find("tools").transform.Find(name).GetComponent<BoxCollider2D>().enabled=true;
	}
}
