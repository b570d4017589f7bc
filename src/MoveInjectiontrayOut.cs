/*
 * Three seconds after start it slides this object to (7, 0, 0) over 1 s, then loads "rbcminigame"
 * 0.1 s after the move ends.
 */
using UnityEngine;

public class MoveInjectiontrayOut : MonoBehaviour {
	void Start () {
		Invoke("Movetray",3f);
	}
	
	void Movetray(){
		gameObject.AddComponent<CCMoveTo>().create(new Vector3(7.0f,0.0f,0.0f),1.0f,false);
		Invoke("changeScene",1.1f);
		}
	void changeScene(){
		Application.LoadLevel("rbcminigame");
		
	}
}
