/*
 * Drives the throat surgery scene. Each instance acts by its own object name and the name of what
 * it touches or is clicked as. The opener steps are chained. opner1 slides in at start, and when
 * it reaches opner3, opner2 slides in. When opner2 reaches opner4, the light slides in. When the
 * light reaches light2, light2's sprite becomes visible, and that visible sprite is what lets a
 * click on light2 show the tray. The xray object waits 8 s and then fades the music to the
 * minigame. The water shrinks while the sucker overlaps it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThroatSurgeryScene : MonoBehaviour {
	public GameObject xray,tray;
	public List<GameObject> characterList;
	
	/// <summary>
	/// Set by the sucker entering the water and cleared when it leaves. Update reads it to shrink
	/// the water.
	/// </summary>
	bool istriggered;
	public GameObject particle;
	void Start () {
		xrayScene ();
		ShowCharacter ();
		if (gameObject.name == "opner1") {
			gameObject.AddComponent<CCMoveTo>().create(new Vector3(3f,4f,0f),1f,false);
		}
	}
	private void ShowCharacter()
	{
		if (gameObject.name == "charactermanager") {
			int selectedcharacterIndex = characterSelectionScene.CharacterSelected;
			characterList [selectedcharacterIndex - 1].gameObject.SetActive (true);
		}
	}
	private void xrayScene () {
		if (gameObject.name == "xrayblink") {
			// The xray blink object removes itself 5.5 s after start.
			Destroy (gameObject, 5.5f);
			Instantiate(particle,Vector2.zero,Quaternion.identity);
		}
		if (gameObject.name == "xray") {
			Invoke("chageScene",8f);
		}
	}
	void chageScene()
	{
		print("changing scene..........");
		GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("throatminigame");
	}
	
	void OnMouseDown()
	{
		// A click on light2 works only after the light has been dropped on it, because that
		// trigger is what enables this sprite.
		if (gameObject.name == "light2" && GetComponent<SpriteRenderer>().enabled) {
			tray.SetActive (true);
			transform.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
			// Each click toggles light3 and the mouth darkness, but the tray stays active once it
			// has been shown.
			transform.Find ("light3").GetComponent<SpriteRenderer> ().enabled = !transform.Find ("light3").GetComponent<SpriteRenderer> ().enabled;
			GameObject.Find("character").transform.Find ("face").transform.Find("mouth-in-side-darkness").GetComponent<SpriteRenderer>().enabled = !GameObject.Find("character").transform.Find ("face").transform.Find("mouth-in-side-darkness").GetComponent<SpriteRenderer>().enabled;
		}
		if (gameObject.name == "xraybutton") {
			// Turning off the button's collider and sprite stops it being clicked a second time.
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
			xray.SetActive(true);
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (gameObject.name == "opner3" && col.gameObject.name == "opner1") {
			// Disabling this collider makes the opener seat fire once. The dragged opener loses
			// its drag component and glides onto this seat.
			GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("openersonud").GetComponent<AudioSource>().Play();
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.gameObject.AddComponent<CCMoveTo>().create(transform.position, 1f,false);
			GameObject.Find("tools").transform.Find("opner2").gameObject.AddComponent<CCMoveTo>().create(new Vector3(-3f,4f,0f),1f,false);
			GameObject.Find("character").transform.Find("opner3").transform.Find("point").GetComponent<SpriteRenderer>().enabled = false;
		}
		if (gameObject.name == "opner4" && col.gameObject.name == "opner2") {
			GetComponent<BoxCollider2D>().enabled = false;
			Destroy(col.GetComponent<dragscriptgenaric>());
			col.gameObject.AddComponent<CCMoveTo>().create(transform.position, 1f,false);
			Instantiate(particle,Vector2.zero,Quaternion.identity);
			GameObject.Find("character").transform.Find("opner4").transform.Find("point").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("openersonud").GetComponent<AudioSource>().Play();
			GameObject.Find("tools").transform.Find("light").gameObject.AddComponent<CCMoveTo>().create(new Vector3(3f,4f,0f),1f,false);
		}
		if (gameObject.name == "light2" && col.gameObject.name == "light") {
			Instantiate(particle,Vector2.zero,Quaternion.identity);
			GameObject.Find("openersonud").GetComponent<AudioSource>().Play();
			Destroy(col.GetComponent<dragscriptgenaric>());
			Destroy(col.GetComponent<BoxCollider2D>());
			// The light snaps to light2 at once, with no glide, and its collider is removed so it
			// cannot trigger again.
			col.transform.position = transform.position;
			col.GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("light2").transform.Find("point").GetComponent<SpriteRenderer>().enabled = false;
			transform.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (gameObject.name == "water" && col.gameObject.name == "sucker") {
			istriggered = true;
			GameObject.Find("character").transform.Find ("waterpoint").GetComponent<SpriteRenderer>().enabled = false;
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (gameObject.name == "water" && col.gameObject.name == "sucker") {
			istriggered = false;
		}
	}
	void Update () 
	{
		// Shrinks by 0.01 per frame while the sucker stays on the water, so speed depends on frame
		// rate; it stops at zero, once the water is gone.
		if (istriggered) {
			gameObject.transform.localScale = new Vector2(Mathf.Max(0f,gameObject.transform.localScale.x-0.01f),Mathf.Max(0f,gameObject.transform.localScale.y-0.01f));
		}
	}
}
