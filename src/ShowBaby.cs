/*
 * Removes the dark overlay and controls after 2 s. At 5 s it fades to "selectionscene" and, if the
 * saved unlockedlevels is exactly 3, raises it to 4.
 */
using UnityEngine;

public class ShowBaby : MonoBehaviour {
	public GameObject blackbg;
	public GameObject control;
	// Use this for initialization
	void Start () {
	
		Destroy(blackbg,2f);
		Destroy(control,2f);
		Invoke("changeScene",5f);
	}
	void changeScene(){
		GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("selectionscene");
		if(PlayerPrefs.GetInt("unlockedlevels")==3){
		PlayerPrefs.SetInt("unlockedlevels",4);
		PlayerPrefs.Save();
			}
		}
	
	
}
