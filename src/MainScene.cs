/*
 * Handles title-screen buttons by object name: "play" plays its sound and fades to
 * "selectionscene". In every frame each copy also copies the mouse press and release state into
 * eyeBallController.isdragging.
 */
using UnityEngine;

public class MainScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown(){
		GetComponent<AudioSource>().Play ();
		if(gameObject.name=="play"){
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("selectionscene");
			}
		
		if(gameObject.name=="more-fun"){
		
			}
		if(gameObject.name=="rate-us"){
			
		}

		print (gameObject.name);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			eyeBallController.isdragging=true;
		}
		if(Input.GetMouseButtonUp(0)){
			eyeBallController.isdragging=false;
		}
	}
}
