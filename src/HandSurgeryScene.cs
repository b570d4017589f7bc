using UnityEngine;

/// <summary>
/// The hand surgery scene's drop spots, told apart by GameObject name together with the name of the
/// tool entering the trigger.
/// </summary>
public class HandSurgeryScene : MonoBehaviour {
	/// <summary>
	/// Set while the cutter is on the cut line (hand/cutrect); dragscriptgenaric grows the cut only
	/// then.
	/// </summary>
	public static bool flagcutter=false;

	void OnTriggerEnter2D(Collider2D col){
		if(gameObject.name=="cutrect" && col.gameObject.name=="cutter"){
			flagcutter=true;
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if(gameObject.name=="cutrect" && col.gameObject.name=="cutter"){
			flagcutter=false;
		}
	}
}
