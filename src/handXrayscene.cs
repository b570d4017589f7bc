/*
 * A click hides this sprite, its collider and its parent's sprite, then shows the xray object. The
 * xray's blink child is removed after six seconds, and the hand surgery scene loads after eight.
 */
using UnityEngine;

public class handXrayscene : MonoBehaviour {

	public GameObject xray;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown () {

		GetComponent<AudioSource> ().Play ();
		GetComponent<SpriteRenderer> ().enabled = false;
		// Turning off the collider stops a second click from replaying the sequence.
		GetComponent<BoxCollider2D> ().enabled = false;
		transform.parent.gameObject.GetComponent<SpriteRenderer> ().enabled = false;

		xray.SetActive (true);
		Destroy (xray.transform.Find("blink").gameObject, 6.0f);
		Invoke ("gotoHandSurgeyScene", 8.0f);

	}

	void gotoHandSurgeyScene(){
		Application.LoadLevel ("handsurgeryscene");
	}
}
