/*
 * Runs the swaddling sequence on several objects by name: tapping swadel reveals the wrap and hint
 * hand 1, then the right, left and lower flaps each start their Animator once, passing the hint
 * from hand1 to hand2 to hand3 and then hiding it.
 */
using UnityEngine;
using System.Collections.Generic;


public class BabySwadelScene : MonoBehaviour {
	GameObject swadel;
	public List<GameObject> charactersList;
	// Use this for initialization
	void Start () {
		showCharacter();
		swadel=GameObject.Find("character").transform.Find("babyswadel").gameObject;
		// Zero scale hides the wrap until the swadel tap sets it back to one.
		swadel.transform.localScale=Vector3.zero;
	}
	void showCharacter(){
		if(gameObject.name=="charactermanager"){
			// The first character is always shown here, whatever was selected.
			int charSelected=1;
			
			
			charactersList[charSelected-1].gameObject.SetActive(true);
		}
	}
	void  OnMouseDown(){
		if(gameObject.name=="swadel"){
			swadel.transform.localScale=Vector3.one;;
			gameObject.SetActive(false);
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled=true;
		}
		// The Animator check makes each flap respond only to its first tap.
		if(gameObject.name=="lower" && GetComponent<Animator>().enabled!=true){
			GetComponent<Animator>().enabled=true;
			GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled=false;
			
		}
		
		
		if(gameObject.name=="left" && GetComponent<Animator>().enabled!=true){
			Destroy(transform.parent.Find("1").gameObject,1f);
			GetComponent<Animator>().enabled=true;
			GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled=true;

		}
		if(gameObject.name=="right" && GetComponent<Animator>().enabled!=true){
			Destroy(transform.parent.Find("2").gameObject,1f);
			GetComponent<Animator>().enabled=true;
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled=true;
		}
		
	}
}
