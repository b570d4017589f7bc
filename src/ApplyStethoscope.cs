/*
 * One script is attached to several drop spots and to the cream sprite, and each instance picks
 * its behaviour from its own GameObject name together with the name of the tool entering its
 * trigger. A correct drop pins the tool by removing or disabling its dragscriptgenaric, hides the
 * spot marker, and then, at once or after an Invoke delay, re-enables the Animator and
 * BoxCollider2D of the next tool under "tools". The chain runs stethoscope, injection, ECG node,
 * tube, scanner, and separately drip, tape, oxygen. The static flags flagcream and flagcamera carry
 * state between instances: cream growth in Update, and the camera zoom before the scene load.
 */
using UnityEngine;


public class ApplyStethoscope : MonoBehaviour {

	public GameObject heart;
	private GameObject stetho;
	public GameObject babytv;
	private GameObject injection;
	public GameObject injectionbig;
	private GameObject ecgnode;
	/// <summary>
	/// Set only on the cream instance while the mouse is held on it; Update grows the cream only
	/// while this is true.
	/// </summary>
	private bool istapped;
	Color toolgrayed=Color.gray;
	/// <summary>
	/// Static so every instance's Update sees it; set when the scanner leaves the stomach and
	/// cleared in ChangeScene, it drives the babytvcamera zoom.
	/// </summary>
	private static bool flagcamera=false;
	public GameObject watch;
	public GameObject particle;
	/// <summary>
	/// Set when the tube reaches the cream spot and cleared once the cream reaches full size, so
	/// the cream can only grow between those two events.
	/// </summary>
	public static bool flagcream=false;




	void Start () {

	
	
	}
	/// <summary>
	/// Each block fires only for one exact pair of spot name and tool name, so renaming either
	/// object in the scene stops that step from firing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name=="stetho" && gameObject.name=="point"){
			GetComponent<SpriteRenderer>().enabled=false;
			// Removing the drag component keeps the stethoscope pinned at the local position set
			// next instead of following the pointer.
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.transform.localPosition=new Vector3(0.32f,0.66f,0);
			heart.GetComponent<SpriteRenderer>().enabled=true;
			heart.GetComponent<AudioSource>().volume=1;
			stetho=col.gameObject;
			col.GetComponent<Animator>().enabled=false;
			// After 3 seconds of heartbeat, StethoSceneCompleted moves the tool through the stetho
			// reference stored above.
			Invoke("StethoSceneCompleted",3f);
		}

		if(col.gameObject.name=="injection" && gameObject.name=="injectionpoint"){
			col.GetComponent<Animator>().enabled=false;
			GetComponent<SpriteRenderer>().enabled=false;
			// The injection keeps its drag component, disabled and with isdraggging cleared, and
			// its collider and sprite are hidden so injectionbig takes over the visible step.
			col.GetComponent<dragscriptgenaric>().enabled=false;;
			col.GetComponent<dragscriptgenaric>().isdraggging=false;
			col.GetComponent<BoxCollider2D>().enabled=false;
			col.GetComponent<SpriteRenderer>().enabled=false;
			col.transform.localPosition=new Vector3(-1.35f,-1.15f,0);
			injection=col.gameObject;
			injectionbig.SetActive(true);

		}

		if(gameObject.name=="ecgpoint" && col.gameObject.name=="ecg-node"){
			GetComponent<SpriteRenderer>().enabled=false;
			col.GetComponent<Animator>().enabled=false;
			eyeBallController.isdragging=false;
			Destroy(col.GetComponent<dragscriptgenaric> ());
			col.transform.localPosition=new Vector3(0.42f,1.18f,0);
			ecgnode=col.gameObject;
			// The ECG panel slides to (0, 4.99) in world space over 1 second; EcgSceneCompleted
			// removes this mover before adding one that slides the panel out to x=7.
			GameObject.Find("ecg").gameObject.AddComponent<CCMoveTo>().create(new Vector3(0,4.99f,0),1,false);
			GameObject.Find("ecg").gameObject.transform.Find("ecg-line").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find("ecg").gameObject.transform.Find("ecg-line").GetComponent<AudioSource>().volume=1;
			Invoke("EcgSceneCompleted",7);
		}

		if(gameObject.name=="cream" && col.gameObject.name=="tube"){
			col.GetComponent<Animator>().enabled=false;
			col.GetComponent<BoxCollider2D>().enabled=false;
			// Here the spot's own sprite is shown rather than hidden: this object is the cream
			// that the player then grows by holding the mouse on it.
			GetComponent<SpriteRenderer>().enabled=true;
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.transform.localPosition=new Vector3(1.62f,-4.36f,0);
			eyeBallController.isdragging=false;
			flagcream=true;
		}

		if(gameObject.name=="drippoint" && col.gameObject.name=="drip"){
			GetComponent<AudioSource>().Play();
			col.GetComponent<Animator>().enabled=false;
			GetComponent<SpriteRenderer>().enabled=false;
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.transform.localPosition=new Vector3(2.69f,-1.51f,0);
			// The drip unlocks the tape, which is dropped on this same drippoint and handled by
			// the next block.
			GameObject.Find("tools").transform.Find("tape").GetComponent<Animator>().enabled=true;
			GameObject.Find("tools").transform.Find("tape").GetComponent<BoxCollider2D>().enabled=true;
			Instantiate(particle,Vector3.zero,Quaternion.identity);

		}

		if(gameObject.name=="drippoint" && col.gameObject.name=="tape"){
			GetComponent<AudioSource>().Play();
			// Disabling the spot's collider after the tape ends all further drops on drippoint.
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<SpriteRenderer>().enabled=false;
			col.GetComponent<Animator>().enabled=false;
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.transform.localPosition=new Vector3(2.75f,-1.92f,0);
			GameObject.Find("tools").transform.Find("oxygen").GetComponent<Animator>().enabled=true;
			GameObject.Find("tools").transform.Find("oxygen").GetComponent<BoxCollider2D>().enabled=true;
			Instantiate(particle,Vector3.zero,Quaternion.identity);

		}

		if(gameObject.name=="oxgenmaskpoint" && col.gameObject.name=="oxygen"){
			GetComponent<AudioSource>().Play();
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<SpriteRenderer>().enabled=false;
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.transform.localPosition=new Vector3(0.03f,1.7f,0);
			col.GetComponent<Animator>().enabled=false;
			watch.SetActive(true);
			Instantiate(particle,Vector3.zero,Quaternion.identity);
		}
		// Entering the stomach area only shows the baby monitor; the scene advances when the
		// scanner leaves this area.
		if(gameObject.name=="stomachrect" && col.gameObject.name=="scaner"){
			babytv.SetActive(true);

		}
	}
	void OnTriggerExit2D(Collider2D col){
		if(gameObject.name=="stomachrect" && col.gameObject.name=="scaner"){
			GameObject.Find("babytvcamera").GetComponent<Camera>().enabled=true;
			// Any earlier mover is removed before a new one pans babytvcamera to (-2.43, 0.77,
			// -10) over 2 seconds, while flagcamera lets Update shrink its orthographic size.
			Destroy(GameObject.Find("babytvcamera").GetComponent<CCMoveTo>());
			GameObject.Find("babytvcamera").AddComponent<CCMoveTo>().create(new Vector3(-2.43f,.77f,-10),2f,false);
			flagcamera=true;
			// The load fires as the 2-second pan ends.
			Invoke("ChangeScene",2f);
		}
	}
	void ChangeScene(){
		// Static fields outlive a scene load, so clearing it here keeps the zoom from resuming
		// when this script runs again.
		flagcamera=false;
		Application.LoadLevel ("babysearchscene");
	}
	void StethoSceneCompleted(){
		Instantiate(particle,Vector3.zero,Quaternion.identity);
		heart.GetComponent<AudioSource>().volume=0;
		stetho.transform.localPosition=new Vector3(-1.75f,-4.48f,0);
		stetho.GetComponent<SpriteRenderer>().color=Color.gray;
		heart.GetComponent<SpriteRenderer>().enabled=false;
		gameObject.GetComponent<SpriteRenderer>().enabled=false;
		// Finishing the stethoscope unlocks the injection tool.
		GameObject.Find("tools").transform.Find("injection").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find("tools").transform.Find("injection").GetComponent<Animator>().enabled=true;


	}
	void EcgSceneCompleted(){
		Instantiate(particle,Vector3.zero,Quaternion.identity);
		GameObject.Find("ecg").gameObject.transform.Find("ecg-line").GetComponent<AudioSource>().volume=0;
		ecgnode.transform.localPosition=new Vector3(0.51f,-3.8f,0);
		// The used ECG node goes back to the tray tinted gray, and the tube is unlocked next.
		ecgnode.GetComponent<SpriteRenderer>().color=toolgrayed;
		Destroy(GameObject.Find ("ecg").gameObject.GetComponent<CCMoveTo>());
		GameObject.Find("ecg").gameObject.AddComponent<CCMoveTo>().create(new Vector3(7f,4.99f,0),1,false);
		GameObject.Find("tools").transform.Find("tube").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find ("tools").transform.Find ("tube").GetComponent<Animator> ().enabled = true;

	}

	// Update is called once per frame
	void Update () {
		
		// Lerp with Time.deltaTime closes a fraction of the remaining gap each frame, so the scale
		// approaches 3 without reaching it: at 60 fps from scale 1 the first frame gives about 1 +
		// 2/60 ≈ 1.033.
		if(istapped==true && flagcream && gameObject.name=="cream"){
			print ("applying cream....");
			GetComponent<AudioSource>().volume=1;
			gameObject.transform.localScale=Vector3.Lerp(transform.localScale,new Vector3 (3,3,3),Time.deltaTime);
			

		}
		// Each running instance takes 0.25 units per second off the size, so one instance removes
		// about 0.5 in the 2 seconds before ChangeScene; the test stops it at 2.
		if(flagcamera==true && GameObject.Find ("babytvcamera").GetComponent<Camera>().orthographicSize>2){
			GameObject.Find("babytvcamera").GetComponent<Camera>().orthographicSize=GameObject.Find("babytvcamera").GetComponent<Camera>().orthographicSize-Time.deltaTime*.25f;
		}

	}

	void OnMouseDown(){
		if(gameObject.name=="cream"){
			istapped=true;

		}

	}

	void OnMouseUp(){
		if(gameObject.name=="cream"){
			istapped=false;
			// Since the Lerp never reaches 3 exactly, 2.98 counts as full size; releasing earlier
			// leaves flagcream set so the player can press again and continue growing.
			if(gameObject.transform.localScale.y>2.98){
				flagcream=false;
				GetComponent<AudioSource>().volume=0;
				GameObject.Find("creampoint").GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find ("tools").transform.Find("tube").GetComponent<SpriteRenderer> ().color = toolgrayed;
				// Completing the cream unlocks the scanner.
				GameObject.Find("tools").transform.Find("scaner").GetComponent<Animator>().enabled=true;
				GameObject.Find("tools").transform.Find("scaner").GetComponent<BoxCollider2D>().enabled=true;

			}
		}
	}




}
