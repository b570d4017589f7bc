/*
 * Shows the selected character, moves the main camera after 5 s, and loads the throat scene 6 s
 * after that. Every instance schedules this zoom, not only the one named charactermanager.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThroatSceneSplash : MonoBehaviour {
	public List<GameObject> characterList;
	void Start () {
		ShowCharacter ();
	}
	private void ShowCharacter()
	{
		if (gameObject.name == "charactermanager") {
			int selectedcharacterIndex = characterSelectionScene.CharacterSelected;
			// CharacterSelected counts from 1, so a value of 1 shows list element 0.
			characterList [selectedcharacterIndex - 1].gameObject.SetActive (true);
		}
		Invoke ("CameraZoomin", 5f);
	}
	private void CameraZoomin()
	{
		Camera.main.gameObject.AddComponent<CCMoveTo>().create(new Vector3(0.25f, 2f, -10f), 3f, false);
		Camera.main.gameObject.GetComponent<Animator> ().enabled = true;
		Invoke ("changescene", 6f);
	}
	private void changescene()
	{
		Application.LoadLevel("throatscene");
	}
}
