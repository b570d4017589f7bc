/*
 * Shows the character chosen on the selection screen, using CharacterSelected as a 1-based index.
 * After 5 seconds the camera moves to (2,-3,-10) over 3 seconds and its Animator starts, and 6
 * seconds later "handxrayscene" loads.
 */
using UnityEngine;
using System.Collections.Generic ;

public class HandSplashScene : MonoBehaviour {
	public List<GameObject> characterList ;	
	// Use this for initialization
	void Start () {
		ShowCharacter();

	}

	void ShowCharacter(){
		if(this.gameObject.name=="charactermanager"){
			int i = characterSelectionScene.CharacterSelected ;
			characterList[i-1].gameObject.SetActive(true);
		}
		// Every object with this script schedules its own zoom, not only the charactermanager.
		Invoke("CameraZoomin",5f) ;
	}

	void CameraZoomin(){
		Camera.main.gameObject.AddComponent<CCMoveTo>().create(new Vector3(2,-3,-10),3f,false);
		Camera.main.gameObject.GetComponent<Animator>().enabled = true ;
		Invoke("changescene",6) ;
	}

	void changescene(){
		Application.LoadLevel("handxrayscene");
	}
}
