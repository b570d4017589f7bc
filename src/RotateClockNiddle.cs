/*
 * Turns this needle clockwise at 30 degrees per second. Once its z angle falls below 10, it shows
 * the next button, spawns a particle, hides its parent and raises the saved unlockedlevels from 4
 * to 5.
 */
using UnityEngine;

public class RotateClockNiddle : MonoBehaviour {
	public GameObject next;
	public GameObject particle;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back*Time.deltaTime*30,Space.World);
	
		// From z 90 this takes (90 - 10) / 30 ≈ 2.7 s.
		if(transform.eulerAngles.z<10){
			shownextbutton();
			Instantiate(particle,Vector3.zero,Quaternion.identity);
			transform.parent.gameObject.SetActive(false);
			}
	}
	void shownextbutton(){
		next.SetActive(true);
		if(PlayerPrefs.GetInt("unlockedlevels")==4){
		PlayerPrefs.SetInt("unlockedlevels",5);
		PlayerPrefs.Save();
		}
	}
}
