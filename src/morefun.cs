/*
 * When the pointer is released over this object, opens a web page chosen by the GameObject's name:
 * rate-us, more-fun or PrivacyPolicy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class morefun : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}


	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseUp(){

		// The names are compared exactly, so any other name opens nothing.
		if (gameObject.name == "rate-us") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.kidsgame");
		} else if (gameObject.name == "more-fun") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		} else if (gameObject.name == "PrivacyPolicy") {
			Application.OpenURL ("https://privacy.example/policy/");
		}
	}


}
