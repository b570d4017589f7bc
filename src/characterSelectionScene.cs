/*
 * Plays the intro dialogue for the chosen level, then fades to that level's scene. ShowCharacter
 * schedules timed calls. Each dialogue step sets texttoshow, clears both text boxes, resets index
 * and sets popuptag, which picks the side: 1 is the patient and 2 is the doctor. ShowPopup then
 * shows that side's bubble and starts ShowText, which types one character every 0.075 s.
 * hidepopups ends the typing, hides the bubbles and the doctor, frames the door, and a second
 * later opens it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class characterSelectionScene : MonoBehaviour {
	public List<GameObject> characterList;
	//fields
	int popuptag=1;
	/// <summary>
	/// Both values are static, so they carry over from the scene that sets them. CharacterSelected
	/// starts at 1. LevelSelected starts at 0, and with 0 no dialogue is scheduled.
	/// </summary>
	public static int LevelSelected,CharacterSelected=1;
	public GameObject patienttext,doctortext;
	public string texttoshow;
	void Start () {
		if (LevelSelected == 1) {
			texttoshow="Hi Doctor, I'm Allison and my arm hurts real bad! Please Help me fix my arm.";
		}
		if (LevelSelected == 2) {
			texttoshow="Hello Doctor! My Name is Jade & my throat is swollen. Please help me out!";
		}
		if (LevelSelected == 3) {
			texttoshow="I'm so excited to see my baby!";
		}
		ShowCharacter();
	}
	private void ShowCharacter()
	{
		characterList [CharacterSelected - 1].gameObject.SetActive (true);
		popuptag = 1;
		// Level 1 runs on this timeline: popup at 1 s, doctor at 5 s, patient at 10 s, a second
		// doctor line at 15 s, hide at 18 s and door at 19 s. Levels 2 and 3 hide at 13 s and open
		// the door at 14 s.
		if (LevelSelected == 1) {
			Invoke("ShowPopup",1f);
			Invoke("ShowDoctorText",5f);
			Invoke("ShowPatientText2",10f);
		}
		if (LevelSelected == 2) {
			Invoke("ShowPopup",1f);
			Invoke("ShowDoctorText",5f);
			Invoke("ShowDoctorText2",10f);
		}
		if (LevelSelected == 3) {
			Invoke("ShowPopup",1f);
			Invoke("ShowDoctorText",5f);
			Invoke("ShowPatientText2",10f);
		}
	}
	private void ShowPopup()
	{
		GameObject.Find("doctor").GetComponent<AudioSource>().Play();
		// The earlier ShowText loop is cancelled, so one loop types at a time, at its 0.075 s step.
		CancelInvoke("ShowText");
		if (popuptag == 1) {
			Invoke("ShowText",0.075f);
			GameObject.Find("popup").transform.Find("1").GetComponent<SpriteRenderer>().enabled =true;
			GameObject.Find("popup").transform.Find("2").GetComponent<SpriteRenderer>().enabled =false;
		}
		if (popuptag == 2) {
			Invoke("ShowText",0.075f);
			GameObject.Find("popup").transform.Find("2").GetComponent<SpriteRenderer>().enabled =true;
			GameObject.Find("popup").transform.Find("1").GetComponent<SpriteRenderer>().enabled =false;
		}
	}
	private void ShowDoctorText()
	{
		GameObject.Find("doctor").GetComponent<AudioSource>().Play();
		patienttext.GetComponent<Text>().text = string.Empty;
		doctortext.GetComponent<Text>().text = string.Empty;
		// Resetting index makes the new line type from its first character, not from where the
		// last line stopped.
		index = 0;
		if (LevelSelected == 1) {
			texttoshow="Don't Worry Allison, Try to relax!";
		}
		if (LevelSelected == 2) {
			texttoshow="You have a throat infection, you require immediate treatment.";
		}
		if (LevelSelected == 3) {
			texttoshow="Let's get you to the emergency room now.";
		}
		popuptag = 2;
		ShowPopup ();
	}
	private void ShowPatientText2()
	{
		GameObject.Find("doctor").GetComponent<AudioSource>().Play();
		patienttext.GetComponent<Text>().text = string.Empty;
		doctortext.GetComponent<Text>().text = string.Empty;
		index = 0;
		if (LevelSelected == 1) {
			texttoshow="plz help me.";
		}
		if (LevelSelected == 2) {
			texttoshow="Lets get you to the emergency room!";
		}
		if (LevelSelected == 3) {
			texttoshow="Doctor! Please help me deliver my baby!";
		}
		popuptag = 1;
		ShowPopup ();
		if (LevelSelected == 1) {
			Invoke ("ShowDoctorText2", 5f);
		}
		if (LevelSelected == 2) {
			// The 3 s delay gives the line time to type. At 0.075 s a character, 3 s covers about
			// 40 characters.
			Invoke("hidepopups",3f);
		}
		if (LevelSelected == 3) {
			Invoke("hidepopups",3f);
		}
	}
	private void hidepopups()
	{
		CancelInvoke("ShowText");
		patienttext.GetComponent<Text>().text = string.Empty;
		doctortext.GetComponent<Text>().text = string.Empty;
		GameObject.Find("popup").transform.Find("1").GetComponent<SpriteRenderer>().enabled =false;
		GameObject.Find("popup").transform.Find("2").GetComponent<SpriteRenderer>().enabled =false;
		// Once the doctor is deactivated, the later steps do not look it up again.
		GameObject.Find("doctor").SetActive(false);
		// The camera zooms in to size 2 around the door before openDoor runs.
		Camera.main.orthographicSize = 2f;
		Camera.main.transform.position = new Vector3 (-3.08f, 2.44f, -10f);
		Invoke("openDoor",1f);
	}
	private void openDoor()
	{
		GameObject.Find("dooropen1").GetComponent<SpriteRenderer>().enabled =true;
		if(LevelSelected==1)
		{
			// Each level fades to its own scene. A LevelSelected outside 1 to 3 opens the door
			// without changing scene.
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("handsplashscene");
		}
		if(LevelSelected==2)
		{
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("throatscenesplash");
		}
		if(LevelSelected==3)
		{
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("momydeliveryscene");
		}
	}

	int index;
	private void ShowText()
	{
		// At the end the index stays clamped, but the loop keeps calling itself every 0.075 s
		// without adding text, until hidepopups stops it.
		if (index >= texttoshow.Length) {
			index = texttoshow.Length - 1;
		} else {
			if(popuptag==1)
			{
				// One character is appended per call, to the text box of the side that popuptag
				// chose.
				patienttext.GetComponent<Text>().text += texttoshow[index];
			}
			if(popuptag==2)
			{
				doctortext.GetComponent<Text>().text += texttoshow[index];
			}
		}
		index++;
		Invoke ("ShowText", 0.075f);
	}
	private void ShowDoctorText2()
	{
		GameObject.Find("doctor").GetComponent<AudioSource>().Play();
		patienttext.GetComponent<Text>().text = string.Empty;
		doctortext.GetComponent<Text>().text = string.Empty;
		index = 0;
		if (LevelSelected == 1) {
			texttoshow="You have a broken Arm, Lets take you to the surgery room!";
		}
		if (LevelSelected == 2) {
			texttoshow="Lets get you to the emergency room!";
		}
		popuptag = 2;
		ShowPopup ();
		// This line is the last dialogue step, so it always ends with hidepopups 3 s later.
		Invoke("hidepopups",3f);
	}
	
}
