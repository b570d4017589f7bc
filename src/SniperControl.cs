/*
 * Moves the scope image "sniperbg" with four arrow buttons and reacts when its trigger meets the
 * target. A press sets static direction flags and a sign, and any release clears them all. Update
 * nudges the scope one unit per second along the held axis and clamps it. On a target hit,
 * "rbcminigame" starts the cell game 2 s later, and "babysearchscene" snaps to the target and
 * enables ShowBaby.
 */
using UnityEngine;

public class SniperControl : MonoBehaviour {

	public GameObject target;
	/// <summary>
	/// Static, so a press on one button is seen by every copy's Update.
	/// </summary>
	static bool up,down,right, left;
	/// <summary>
	/// Sign of the move: +1 for up and right, -1 for down and left, 0 when idle.
	/// </summary>
	static int positionfactor=0;


	void OnMouseDown(){
		GetComponent<AudioSource>().Play ();

		if(gameObject.name=="up"){
			positionfactor=1;
			up=true;

		}

		if(gameObject.name=="down"){
			positionfactor=-1;
			down=true;
			
		}
		if(gameObject.name=="right"){
			positionfactor=1;
			right=true;
		}
		if(gameObject.name=="left"){
			positionfactor=-1;
			left=true;
			
		}




	}


	void OnMouseUp(){

		positionfactor=0;
		up=false;
		down=false;
		right=false;
		left=false;
	}

	/// <summary>
	/// Every enabled copy runs this, and each reads the position and then adds its own step. With
	/// four copies holding up, the scope moves 4 units per second.
	/// </summary>
	void Update(){



		Vector3 position=GameObject.Find ("sniperbg").transform.position;
		if(up){


			GameObject.Find ("sniperbg").transform.position=new Vector3(position.x,position.y+(Time.deltaTime*positionfactor),0);
			}
		if(down){

			GameObject.Find ("sniperbg").transform.position=new Vector3(position.x,position.y+(Time.deltaTime*positionfactor),0);
		}
		if(right){
			GameObject.Find ("sniperbg").transform.position=new Vector3(position.x+(Time.deltaTime*positionfactor),position.y,0);
		}
		if(left){
			GameObject.Find ("sniperbg").transform.position=new Vector3(position.x+(Time.deltaTime*positionfactor),position.y,0);
		}
		

		// Clamping after the move keeps the scope within x -2..2 and y -4..4.
		float xpos=Mathf.Clamp(GameObject.Find ("sniperbg").transform.position.x,-2,2);
		float ypos=Mathf.Clamp(GameObject.Find ("sniperbg").transform.position.y,-4,4);
		GameObject.Find ("sniperbg").transform.position=new Vector2(xpos,ypos);

	}

	void OnTriggerEnter2D(Collider2D col){


	


		// The match is by name, so any collider whose object has the target's name counts.
		if(col.gameObject.name==target.gameObject.name){
			if(Application.loadedLevelName=="rbcminigame"){
							col.gameObject.transform.position=transform.position;
				positionfactor=0;
				// Turning off this collider stops further trigger calls, so the minigame start is
				// scheduled once.
				gameObject.GetComponent<BoxCollider2D>().enabled=false;
				Invoke("StartMinigGame",2f);
			}

			if(Application.loadedLevelName=="babysearchscene"){
				positionfactor=0;
				GetComponent<AudioSource>().Play ();
				
				transform.position=col.transform.position;
				gameObject.GetComponent<BoxCollider2D>().enabled=false;
				
				
				GameObject.Find ("gamemanager").GetComponent<ShowBaby>().enabled=true;
			}
				

			}//end 




	}//end of trigger enter

	void StartMinigGame(){
		// The target is removed only now, 2 s after the hit. The game manager and pilus bar then
		// come on while the scope and controls go away.
		Destroy(target,0);

	
		GameObject.Find ("gamemanger").GetComponent<RBCMiniGame>().enabled=true;
		GameObject.Find ("pilus-bar").GetComponent<SpriteRenderer>().enabled=true;
		
		GameObject.Find ("sniperbg").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find ("control").SetActive(false);
	}


}
