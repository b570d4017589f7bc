/*
 * Runs the level-select map. The copy on the object named "scrollview" drags the map up and down,
 * and other copies sit on level buttons named by their level number. Releasing on a button parses
 * its name as the level, stores it in characterSelectionScene.LevelSelected and turns off every
 * BoxCollider2D. It then drives the shared "ambulance" object along a route built from chained
 * Invoke calls, each step adding a fresh CCMoveTo and scheduling the next step once the move's
 * time has passed. The chain ends in changeScene, which asks the "bgmusic" SoundMansger to fade to
 * that level's scene.
 */
using UnityEngine;
public class LevelSelection : MonoBehaviour {
	public Sprite ambulance1;
	public Sprite ambulance2;
	bool isdragging;
	GameObject ambulance;
	int levelselected;
	/// <summary>
	/// X scale that SetFlipX puts on the ambulance, 1 or -1. Each step schedules SetFlipX first and
	/// sets flipX on the next line, so the call that fires a second later uses the new value.
	/// </summary>
	int flipX=1;
	string scenename=string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		ambulance=GameObject.Find ("ambulance");
		}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			isdragging=true;
		}
		if(Input.GetMouseButtonUp(0)){
			isdragging=false;

		}
		if(isdragging&&gameObject.name=="scrollview"){
			Touch touch=Input.GetTouch(0);
			
			// Only y moves and x is held at 0. The touch delta is scaled by 0.03 and the result
			// clamped to -2.2..2.2: y 2.0 with a delta of 20 gives 2.6, which clamps to 2.2.
			transform.position=new Vector2(0,Mathf.Clamp(transform.position.y+ (touch.deltaPosition.y*0.03f),-2.2f,2.2f));
		}
	
	}
	void OnMouseDown(){
		GetComponent<AudioSource>().Play ();
		transform.localScale=new Vector3(0.8f,0.8f,0.8f);
		
		
	}
	void OnMouseUp(){
	transform.localScale=new Vector3(1,1,1);
		// A drag that ends off the button only scrolls the map; no level is selected.
		Vector2 touchPos=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		if(!GetComponent<BoxCollider2D>().OverlapPoint(touchPos)){
			return;
		}

		string levelid=gameObject.name;
		// int.Parse throws on any name that is not an integer. Integers other than 1 to 6 pass the
		// parse but start no route.
		levelselected= int.Parse(levelid);
		characterSelectionScene.LevelSelected=levelselected;

		if(levelid=="1"){
			// Level 1 takes one 1 s leg and then changes scene. Levels 2 to 6 first drive to a
			// shared waypoint (1 s for level 2, 0.5 s for the rest) and then continue in their own
			// chain, with each Invoke delay matching its move time.
			MoveAmbulance(new Vector3(0.19f,-8.01f,0),1f);
			Invoke("changeScene",1f);
			}
		if(levelid=="2"){

			MoveAmbulance(new Vector3(-4.06f,-6.52f,0),1f);
			Invoke("AmbulanceGoesToLevel2",1f);
		}

		if(levelid=="3"){
			
		
			MoveAmbulance(new Vector3(-4.06f,-6.52f,0),0.5f);
			Invoke("AmbulanceGoesToLevel3",0.5f);
		}

		if (levelid=="4") {
			
		MoveAmbulance(new Vector3(-4.06f,-6.52f,0),0.5f);
			Invoke("AmbulanceGoesToLevel4",0.5f);
		}
		if (levelid=="5") {
			
		MoveAmbulance(new Vector3(-4.06f,-6.52f,0),0.5f);
			Invoke("AmbulanceGoesToLevel5",0.5f);
		}
		if (levelid=="6") {
			
		MoveAmbulance(new Vector3(-4.06f,-6.52f,0),0.5f);
			Invoke("AmbulanceGoesToLevel6",0.5f);
		}


		print (levelid);
		// Disables all active BoxCollider2D components in the scene, this button's included, so no
		// second level can be chosen while the ambulance drives.
		DisableColliders();
		ambulance.GetComponent<AudioSource>().volume=1f;
		
	}

	/// <summary>
	/// Level 6 takes seven 1 s legs after the shared waypoint, and its first five retrace level 5's
	/// route, so the scene changes 0.5 + 7 = 7.5 s after release. By the same count level 5 changes
	/// at 5.5 s, level 4 at 3.5 s and level 3 at 1.5 s.
	/// </summary>
	void AmbulanceGoesToLevel6(){
		ambulance.GetComponent<SpriteRenderer>().sprite=ambulance2;
		MoveAmbulance(new Vector3(2.12f,-4.14f,0),1f);
		// SetFlipX fires as this leg ends and reads flipX as -1, so the ambulance faces the other
		// way from the next leg on.
		Invoke("SetFlipX",1f);
		flipX=-1;
		Invoke("AmbulanceGoesToLevel6_move2",1f);



	}
	void AmbulanceGoesToLevel6_move2(){
		MoveAmbulance(new Vector3(-2.59f,-2.22f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=1;
		Invoke("AmbulanceGoesToLevel6_move3",1f);





		
	}
	void AmbulanceGoesToLevel6_move3(){
		MoveAmbulance(new Vector3(0.03f,-1.14f,0),1f);
		Invoke("AmbulanceGoesToLevel6_move4",1f);
		

		}
	void AmbulanceGoesToLevel6_move4(){
		MoveAmbulance(new Vector3(3.27f,-0.02f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=-1;
		Invoke("AmbulanceGoesToLevel6_move5",1f);
	}
	void AmbulanceGoesToLevel6_move5(){
		MoveAmbulance(new Vector3(0.93f,1.24f,0),1f);
		Invoke("AmbulanceGoesToLevel6_move6",1f);
		
		
	}
	void AmbulanceGoesToLevel6_move6(){
		MoveAmbulance(new Vector3(-3.75f,2.88f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=1;
		Invoke("AmbulanceGoesToLevel6_move7",1f);

	}
	void AmbulanceGoesToLevel6_move7(){
		MoveAmbulance(new Vector3(-0.64f,4.45f,0),1f);
		Invoke("changeScene",1f);
		
	}
	void AmbulanceGoesToLevel5(){


		ambulance.GetComponent<SpriteRenderer>().sprite=ambulance2;
		MoveAmbulance(new Vector3(2.12f,-4.14f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=-1;
		Invoke("AmbulanceGoesToLevel5_move2",1f);
		
		
		
	}
	void AmbulanceGoesToLevel5_move2(){
		MoveAmbulance(new Vector3(-2.59f,-2.22f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=1;
		Invoke("AmbulanceGoesToLevel5_move3",1f);
		



		
	}
	void AmbulanceGoesToLevel5_move3(){
		MoveAmbulance(new Vector3(0.03f,-1.14f,0),1f);
		Invoke("AmbulanceGoesToLevel5_move4",1f);
		
		
	}
	void AmbulanceGoesToLevel5_move4(){
		MoveAmbulance(new Vector3(3.27f,-0.02f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=-1;
		Invoke("AmbulanceGoesToLevel5_move5",1f);
	}
	void AmbulanceGoesToLevel5_move5(){
		MoveAmbulance(new Vector3(0.93f,1.24f,0),1f);
		Invoke("changeScene",1f);
		
		
	}



	void AmbulanceGoesToLevel4(){
				ambulance.GetComponent<SpriteRenderer>().sprite=ambulance2;
		MoveAmbulance(new Vector3(2.12f,-4.14f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=-1;
		Invoke("AmbulanceGoesToLevel4_move2",1f);



	}
	void AmbulanceGoesToLevel4_move2(){
		MoveAmbulance(new Vector3(-2.59f,-2.22f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=1;
		Invoke("AmbulanceGoesToLevel4_move3",1f);

		
		

	}
	void AmbulanceGoesToLevel4_move3(){
		MoveAmbulance(new Vector3(0.03f,-1.14f,0),1f);
		Invoke("changeScene",1f);

		
		
	}
	void AmbulanceGoesToLevel3(){
		ambulance.GetComponent<SpriteRenderer>().sprite=ambulance2;
		MoveAmbulance(new Vector3(2.12f,-4.14f,0),1f);
		Invoke("SetFlipX",1f);
		flipX=-1;
		Invoke("changeScene",1f);

	}
	void AmbulanceGoesToLevel2(){
		ambulance.GetComponent<SpriteRenderer>().sprite=ambulance2;
		MoveAmbulance(new Vector3(-1.68f,-5.54f,0),1f);
		
		
		Invoke("changeScene",1f);
	}
	void MoveAmbulance(Vector3 p,float time){
		// Drops the previous leg's CCMoveTo before adding a new one that heads to p over time
		// seconds.
		Destroy(ambulance.GetComponent<CCMoveTo>());
		ambulance.AddComponent<CCMoveTo>().create(p,time,true);
	}
	void DisableColliders(){
		BoxCollider2D[] boxes=FindObjectsOfType(typeof(BoxCollider2D)) as BoxCollider2D[];
		foreach(BoxCollider2D box in boxes){
			box.enabled=false;
		}
	}
	void SetFlipX(){
		ambulance.transform.localScale=new Vector3(flipX,1,1);
	}
	void changeScene(){
		// Levels 1 to 3 fade to "characterSelection" and also set CharacterSelected equal to the
		// level. Levels 4, 5 and 6 each fade to their own scene, and any other value does nothing.
		if (levelselected==1) {
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("characterSelection");
				characterSelectionScene.CharacterSelected=1;
			}
			if (levelselected==2) {
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("characterSelection");
				characterSelectionScene.CharacterSelected=2;
			}
			if(levelselected==3){
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("characterSelection");
				characterSelectionScene.CharacterSelected=3;
			}
		if (levelselected==4) {
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("momydeliveryBloodPressure");

		}
		if (levelselected==5) {
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("babycordscene");
		}
		if (levelselected==6) {
			GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("dressupscene");

		}






	}
	
}
