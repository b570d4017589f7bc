/*
 * Several objects share this script and branch on their own name: the character manager shows the
 * chosen character, injectionbig swaps to injection2 after one second, a tap on injection starts
 * its animation, and dropping injection2 on bellypoint plays the belly injection and unlocks the
 * cotton bud.
 */
using UnityEngine;
using System.Collections.Generic;

public class BabyCheckupApplyCotton : MonoBehaviour {

	public List<GameObject> charactersList;
	public GameObject injectionanimation;
	public GameObject injection2;
	public GameObject injectionbelly;
	// Use this for initialization
	void Start () {
		if(gameObject.name=="injectionbig")
		Invoke("Showinjection2",1f);


		ShowCharacter();
	}

void ShowCharacter(){
		if(gameObject.name=="charactermanager"){
			int charSelected=characterSelectionScene.CharacterSelected;

			
			// CharacterSelected is treated as 1-based, so 1 selects the first list entry.
			charactersList[charSelected-1].gameObject.SetActive(true);
		}


}
	void Showinjection2(){
		injection2.SetActive(true);
		gameObject.SetActive(false);
	}
	void  OnMouseDown(){
		if(gameObject.name=="injection"){
			gameObject.SetActive(false);
			injectionanimation.SetActive(true);
		}
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name=="injection2" &&  gameObject.name=="bellypoint"){
			GetComponent<SpriteRenderer>().enabled=false;
			Destroy(col.gameObject,0f);
			injectionbelly.SetActive(true);
			// The belly injection is removed 1.1 seconds after it appears.
			Destroy(injectionbelly,1.1f);
			GameObject.Find("tools").gameObject.transform.Find("cotton-bud").GetComponent<Animator>().enabled=true;
			GameObject.Find("tools").gameObject.transform.Find("cotton-bud").GetComponent<BoxCollider2D>().enabled=true;
			
		}
	}
}
