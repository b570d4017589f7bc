/*
 * The cord scene runs on objects that branch on their own names: the picker must be dropped on two
 * picker2 spots, which unlocks the scissors; cutting hides the cord after a second and unlocks
 * babytape; taping the belly slides the cord away and fades to babycheckupscene. pickercount is
 * static so both picker2 instances add to one shared count.
 */
using UnityEngine;
using System.Collections.Generic;

public class BabyCordScene : MonoBehaviour {

	public GameObject particle;
	static int pickercount=0;
	public List<GameObject> characterList;
	void Start () {

		if(gameObject.name=="character"){
			// Slides the character to x=0.57 over 2 seconds, keeping its y, and removes its hand
			// hint after 3 seconds.
			gameObject.AddComponent<CCMoveTo>().create(new Vector3(.57f,transform.position.y,0),2f,false);
			Destroy(transform.Find("hand").gameObject,3f);
		}

		Showcharacter();
	}
	void Showcharacter(){

		if(gameObject.name=="charactermanager"){
			int charSelected=characterSelectionScene.CharacterSelected;
			characterList[charSelected-1].gameObject.SetActive(true);
		}

	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name=="babytape" && gameObject.name=="bellypoint"){
			GameObject.Find("cordsound").GetComponent<AudioSource>().Play();
			GetComponent<SpriteRenderer>().enabled=false;
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.transform.localPosition=new Vector3(0.64f,-0.85f,0);
			col.GetComponent<Animator>().enabled=false;
			Instantiate (particle, Vector3.zero, Quaternion.identity);
			// The cord moves in local space to x=-6 over one second, matching the delay before
			// changescene.
			GameObject.Find("character").transform.Find ("cordparent").gameObject.AddComponent<CCMoveTo>().create(new Vector3(-6f, 0f, 0f),1f,true);
			Invoke("changescene",1f);

		}

		if(col.gameObject.name=="picker" && gameObject.name=="picker2"){
			GetComponent<SpriteRenderer>().enabled=true;
			// Disabling this spot's collider keeps the same spot from counting twice.
			GetComponent<BoxCollider2D>().enabled=false;
			// The picker keeps its drag component after the first spot, so it can still be moved
			// to the second; only isdraggging is cleared.
			col.GetComponent<dragscriptgenaric>().isdraggging=false;
			col.transform.localPosition=new Vector3(1.11f,-3.48f,0);
			pickercount++;
			gameObject.transform.Find("point").GetComponent<Animator>().enabled=false;
			gameObject.transform.Find("point").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("cordsound").GetComponent<AudioSource>().Play();
			if(pickercount>=2){
				// Resetting to 0 lets the static count start fresh if the scene loads again.
				pickercount=0;
				Destroy(col.GetComponent<dragscriptgenaric>());
				col.GetComponent<Animator>().enabled=false;
				Instantiate (particle, Vector3.zero, Quaternion.identity);
				GameObject.Find("tools").transform.Find("sezor").GetComponent<BoxCollider2D>().enabled=true;
				GameObject.Find("tools").transform.Find("sezor").transform.Find("sezor").GetComponent<Animator>().enabled=true;
			}

		}
		if(col.gameObject.name=="sezor" && gameObject.name=="scissorpoint"){
			col.GetComponent<AudioSource>().Play();
			col.GetComponent<Animator>().enabled=true;
			Destroy(col.GetComponent<dragscriptgenaric>());
			GetComponent<SpriteRenderer>().enabled=false;
			GetComponent<BoxCollider2D>().enabled=false;
			col.transform.localPosition=new Vector3(-.87f,-1.75f,0);
			// The scissors are destroyed after 2 seconds, while ShowBabyCord runs after 1, partway
			// through the cutting animation.
			Destroy(col.gameObject,2f);
			Invoke("ShowBabyCord",1f);

		}
	}
	void ShowBabyCord(){

		Instantiate (particle, Vector3.zero, Quaternion.identity);
		GameObject.Find("character").transform.Find("cordparent").transform.Find("cord").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("tools").transform.Find("babytape").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find("tools").transform.Find("babytape").GetComponent<Animator>().enabled=true;
		GameObject.Find("character").transform.Find ("scissorpoint").GetComponent<SpriteRenderer> ().enabled = false;
	}
	void changescene(){
		GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("babycheckupscene");

	}

}
