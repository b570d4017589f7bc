/*
 * Runs the blood-cell tapping game. The copy named "gamemanger" spawns a random cell every 0.2 s
 * at y 7, names it by its list index, sends it 14 units down over 2 s and destroys it after 2.5 s.
 * Tapping a cell plays the kill sound and removes it with smoke. Only cells named "1" count, each
 * lighting the next pilus-bar slot, and the sixth counted tap loads the next scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class RBCMiniGame : MonoBehaviour {
	public List<GameObject> BloodCells;

	public static int germscount=0;
	public GameObject smokeparticle;
	public List<AudioClip> germsoundsList;

	// Use this for initialization
	void Start () {
		if(gameObject.name=="gamemanger"){
		
	
		
		Invoke("CreateBloodCells",0.2f);
		}
	}

	void CreateBloodCells(){
		
		
		int val=(int)(UnityEngine.Random.value*100);
		
		// 0..99 mod 3 gives index 0, 1 or 2, so BloodCells needs at least three entries. Index 0
		// comes up 34 times in 100, the other two 33 times each.
		val=val%3;

		GameObject cellprefab=BloodCells[val];

		
		GameObject cell=Instantiate (cellprefab,GetRandomPoint(),Quaternion.identity) as GameObject;
		Invoke("CreateBloodCells",0.2f);
		cell.gameObject.name=val.ToString();
		
		Destroy(cell,2.5f);
		cell.AddComponent<CCMoveTo>().create(new Vector3(cell.transform.position.x,cell.transform.position.y-14,0),2.0f,false);
		
		
	}//end of create blood cells
	
	private Vector3 GetRandomPoint(){
		
		float x=UnityEngine.Random.Range(-4.0f,4.0f);
		float y=7;
		
		return new Vector3(x,y,0);
		
	}//end of getrandompoint
	








	void OnMouseDown(){

		if(germscount<6){
			GameObject.Find("killsound").GetComponent<AudioSource>().Play();
		if(gameObject.name=="1"){
			germscount++;
			if(germscount>=6){
				// On the sixth counted tap the scene change runs at once and returns, before the
				// slot, smoke and self-destroy below.
				Invoke("changeScene",0.0f);
				germscount=0;
				return;
			
			}
			// Slot children are named by count, so taps 1 to 5 light children "1" to "5".
			GameObject pillus=GameObject.Find("pilus-bar").transform.Find(germscount.ToString()).gameObject;
			pillus.GetComponent<SpriteRenderer>().enabled=true;
			
			print ("germs count = "+germscount);
		
	
		}
		Instantiate(smokeparticle,gameObject.transform.position,gameObject.transform.rotation);
		Destroy(this.gameObject,0.1f);
		}
		
	      
		
	}
	void changeScene(){
		print ("change scene......");
		Application.LoadLevel("momydeliveryrbcbackscene");
		
	}
}
