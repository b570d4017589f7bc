using UnityEngine;
using System.Collections.Generic;

public class SetLevelSelectionLevels : MonoBehaviour {
	public List<GameObject> level;
	int unlockedLevels;
	// Use this for initialization
	void Start () {
		// First launch starts with one unlocked level.
		if(!PlayerPrefs.HasKey("unlockedlevels")){//for first time getting inside the game
			PlayerPrefs.SetInt("unlockedlevels",1);
			PlayerPrefs.Save();
		
			}
		unlockedLevels=PlayerPrefs.GetInt("unlockedlevels");
		Debug.Log ("Unlocked Levels Are:- "+unlockedLevels);
		SetLevels();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetLevels(){
		// Needs at least unlockedLevels entries in the list; child 0 is taken to be the lock
		// cover.
		for (int i=0;i<unlockedLevels;i++) {
			level[i].transform.GetChild(0).gameObject.SetActive(false);
			level[i].GetComponent<BoxCollider2D>().enabled=true;
				}
		}
}
