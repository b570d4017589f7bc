/*
 * Buttons share this script and act on their own GameObject name. The "charactermanager" object
 * picks one of three characters and clears the static category flags. The dress, glasses, nikar
 * and toys buttons each step through their own list, using static counters shared by every
 * instance, and set a flag. Once all four flags are set, releasing any button shows "next" and
 * clears the flags. The camera button locks the character's buttons, shows a frame matched to the
 * chosen character and saves a screenshot.
 */
using UnityEngine;
using System.Collections.Generic ;
public class Dressupscene : MonoBehaviour {
	public List<GameObject> characterList ;

	/// <summary>
	/// Static, so the position in each list is shared by all buttons and is kept when the scene
	/// loads again.
	/// </summary>
	public static int dresscount = 0 ;
	int maxdresses = 10 ;
	public List<Sprite> dressList ;
	public static int glassescount = 0 ;
	int maxglasses = 10 ;
	public List<Sprite> glassesList ;
	public static int toyscount = 0 ;
	int maxtoys = 10 ;
	public List<Sprite> nikarList ;
	public static int nikarcount = 0 ;
	int maxnikar = 10 ;
	public List<GameObject> toysList ;
	/// <summary>
	/// Static flags let the separate button instances track which categories have been chosen.
	/// </summary>
	static bool flagshirt,flagnikar,flagglasses,flagtoys ;
	public GameObject next ;
	public GameObject frame ;
	public GameObject cameraButton ;
	public List<Sprite> frameList ;
	public GameObject particle ;

	Vector2 toyspawnpoint = new Vector2(-2.37f,3.69f);
	// Use this for initialization
	void Start () {
		Showcharacter();
	}

	void Showcharacter(){
		if(this.gameObject.name=="charactermanager"){
			// Random.value runs from 0 to 1 inclusive, so this yields 0 to 100. For example, 0.57
			// gives 57, and 57 % 3 gives character 0.
			randomnumer = (int)(Random.value * 100);
			randomnumer %= 3 ;
			characterList[randomnumer].gameObject.SetActive(true);
			// Each visit starts with no category chosen.
			flagshirt = false;
			flagglasses = false ;
			flagtoys = false ;
			// Only character 0 has to pick a nikar. For the other characters, that category counts
			// as already done.
			if(randomnumer==0){
				flagnikar = false ;
			}else{
				flagnikar = true ;
			}
		}		
	}
	static int randomnumer ;
	void OnMouseDown(){
		GetComponent<AudioSource>().Play();
		showParticle();
		transform.localScale = new Vector3(0.8f,0.8f,0.8f) ;
		if(this.gameObject.name=="dress"){
			ShowDresses();
			Instantiate(particle,Vector3.zero,Quaternion.identity);
		}
		if(this.gameObject.name=="glasses"){
			ShowGlasses();
			Instantiate(particle,Vector3.zero,Quaternion.identity);
		}
		if(this.gameObject.name=="toys"){
			ShowToys();
			Instantiate(particle,Vector3.zero,Quaternion.identity);
		}
		if(this.gameObject.name=="nikar"){
			ShowNikar();
			Instantiate(particle,Vector3.zero,Quaternion.identity);
		}
		if(this.gameObject.name=="rate"){
		}
		if(this.gameObject.name=="more"){

		}

		if(this.gameObject.name=="camera"){
			Instantiate(particle,Vector3.zero,Quaternion.identity);
			GameObject buttons = GameObject.Find("character").transform.Find("buttons").gameObject;
			// Turning off the colliders stops the character's buttons from responding to clicks
			// while the frame is shown.
			for(int i=0;i<buttons.transform.childCount;i++){
				GameObject button = buttons.transform.GetChild(i).gameObject ;
				button.GetComponent<BoxCollider2D>().enabled = false ;
			}
			frame.SetActive(true);
			cameraButton.SetActive(false);
			// randomnumer is static, so the camera button uses the character index that the
			// charactermanager picked.
			frame.GetComponent<SpriteRenderer>().sprite = frameList[randomnumer];
			// The file name ends with the current date and time as a string, so each save gets a
			// different name.
			ScreenshotManager.SaveScreenshot("screenshot"+System.DateTime.Now ,"CelebrityPregnancy");
		}
		print(this.gameObject.name);
	}

	void OnMouseUp(){
		transform.localScale = new Vector3(1f,1f,1f) ;
		// This is checked when any button is released, including the button whose click set the
		// last flag.
		if(flagtoys && flagshirt && flagnikar && flagglasses){
			flagshirt = false;
			flagnikar = false ;
			flagglasses = false ;
			flagtoys = false ;
			next.SetActive(true);
		}
	}

	void ShowDresses(){
		flagshirt = true;
		GameObject dress = GameObject.Find("character").transform.Find("dress").gameObject ;
		dress.GetComponent<SpriteRenderer>().enabled = true ;
		dress.GetComponent<SpriteRenderer>().sprite = dressList[dresscount];
		dresscount++;
		// The counter wraps at 10, so dressList needs at least 10 sprites. After index 9 is shown,
		// the count reaches 10 and resets to 0.
		if(dresscount>=maxdresses){
			dresscount = 0 ;
		}
	}
	void ShowNikar(){
		flagnikar = true;
		GameObject nikar = GameObject.Find("character").transform.Find("nikar").gameObject ;
		nikar.GetComponent<SpriteRenderer>().enabled = true ;
		nikar.GetComponent<SpriteRenderer>().sprite = nikarList[nikarcount];
		nikarcount++;
		if(nikarcount>=maxnikar){
			nikarcount = 0 ;
		}
	}

	void ShowGlasses(){
		flagglasses = true;
		GameObject glasses = GameObject.Find("character").transform.Find("glasses").gameObject ;
		glasses.GetComponent<SpriteRenderer>().enabled = true ;
		glasses.GetComponent<SpriteRenderer>().sprite = glassesList[glassescount];
		glassescount++;
		if(glassescount>=maxglasses){
			glassescount = 0 ;
		}
	}

	void ShowToys(){
		flagtoys = true;
		// Each toy spawns at the same fixed point and can then be dragged away using DragToy.
		Instantiate(toysList[toyscount],toyspawnpoint,Quaternion.identity);
		toyscount++;
		if(toyscount>=maxtoys){
			toyscount = 0 ;
		}
		// Shows the hint hand again. DragToy hides it once a toy is dragged.
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true ;
	}

	void showParticle(){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
