/*
 * On a click, plays this object's sound and has the bgmusic object's SoundMansger fade into
 * selectionscene.
 */
using UnityEngine;

public class nextButton : MonoBehaviour {

	void OnMouseDown(){

		GetComponent<AudioSource> ().Play ();
		GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("selectionscene");
	}
}
