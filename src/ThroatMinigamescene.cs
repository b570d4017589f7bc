/*
 * Runs the throat minigame through trigger hits. Each instance compares its own object name and
 * the other collider's name to choose one of four tool steps. The step counters are static, so
 * hits on different dirt objects add to one shared total. When a step reaches its threshold, it
 * resets its counter, greys out the tool, removes the tool's drag component and parks it at a
 * fixed spot. It then enables the collider and animator of the next tool: the vacuum enables the
 * picker, the picker enables the tube, and the tube enables the laser. The laser's final hit
 * raises the level unlock and fades the music to the selection scene.
 */
using UnityEngine;

public class ThroatMinigamescene : MonoBehaviour {
	public GameObject smokeparticle;
	/// <summary>
	/// These static counters live for the whole run and are shared by every instance. Each one
	/// returns to 0 only when its own threshold is reached.
	/// </summary>
	static int count = 0;
	static int pickercount = 0;
	static int vacumedirtcount = 0;
	static int gelcount = 0;
	public GameObject particle;
	private void OnTriggerEnter2D(Collider2D c)
	{
		if (gameObject.name == "lazerdirt" && c.gameObject.name == "lazercollider") {
			// The collider goes off on the hit, so a spot still burning is not counted again.
			GetComponent<BoxCollider2D>().enabled=false;
			Instantiate (smokeparticle, transform.position, Quaternion.identity);
			Destroy (gameObject, 1f);
			GetComponent<AudioSource>().Play();
			// The third laser hit finishes the step. For example, count goes 0→1→2→3, and 3 meets
			// the test below.
			count++;
			if (count >= 3) {
				count = 0;
				// The collider's parent is treated as the tool itself, so that is the object that
				// is greyed, stopped and moved.
				c.transform.parent.GetComponent<SpriteRenderer> ().color = Color.gray;
				Destroy (c.transform.parent.GetComponent<dragscriptgenaric> ());
				c.transform.parent.position = new Vector2 (-1.2f, -0.77f);
				c.transform.parent.Find ("1").GetComponent<SpriteRenderer> ().enabled = false;
				Instantiate (particle, Vector2.zero, Quaternion.identity);
				c.transform.parent.GetComponent<Animator> ().enabled = false;
				GameObject.Find ("dark-surface").GetComponent<Animator> ().enabled = true;
				GameObject.Find("bgmusic").GetComponent<SoundMansger>().FadeTransition("selectionscene");
				// The unlock only moves from 2 to 3, so any other stored value is left as it is.
				if(PlayerPrefs.GetInt("unlockedlevels")==2)
				{
					PlayerPrefs.SetInt("unlockedlevels",3);
					PlayerPrefs.Save();
				}
			}
		}
		// A thorn is picked up only when the picker's child "1" is hidden, which means the picker
		// is empty. A full picker returns early.
		if (gameObject.name == "kanta" && c.gameObject.name == "picker") {
			if(c.transform.Find("1").GetComponent<SpriteRenderer>().enabled){
				return;
			}
			GameObject.Find("plucksound").GetComponent<AudioSource>().Play();
			Destroy(GameObject.Find("tray").GetComponent<CCMoveTo>());
			// The tray's old move is destroyed before a new one is added, so two moves never pull
			// at once. Here the tray slides to the origin over 1 s.
			GameObject.Find("tray").AddComponent<CCMoveTo>().create(new Vector3(0f, 0f, 0f), 1f,false);
			GameObject.Find("tray").transform.Find("kanta").GetComponent<SpriteRenderer>().enabled =false;
			c.GetComponent<SpriteRenderer>().enabled = false;
			c.transform.Find("1").GetComponent<SpriteRenderer>().enabled = true;

			c.transform.Find("kanta").GetComponent<SpriteRenderer>().enabled = true;
			// The thorn's sprite is copied onto the picker's "kanta" child, so the picker shows
			// the same thorn that was taken before this object is destroyed.
			c.transform.Find("kanta").GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
			Destroy(gameObject,0f);
		}
		// Dropping the thorn needs a full picker, which is the mirror of the pick-up check. The
		// tray slides back to x = -7.
		if (gameObject.name == "tray" && c.gameObject.name == "picker") {
			if (!c.transform.Find("1").GetComponent<SpriteRenderer>().enabled) {
				return;
			}
			GameObject.Find("plucksound").GetComponent<AudioSource>().Play();
			Destroy(GameObject.Find("tray").GetComponent<CCMoveTo>());
			GameObject.Find("tray").AddComponent<CCMoveTo>().create(new Vector3(-7f, 0f, 0f), 1f,false);

			c.GetComponent<SpriteRenderer>().enabled = true;
			c.transform.Find("1").GetComponent<SpriteRenderer>().enabled = false;

			c.transform.Find("kanta").GetComponent<SpriteRenderer>().enabled = false;
			transform.Find("kanta").GetComponent<SpriteRenderer>().enabled = true;
			transform.Find("kanta").GetComponent<SpriteRenderer>().sprite = c.transform.Find("kanta").GetComponent<SpriteRenderer>().sprite;
			// Every drop counts, and the eighth drop finishes the picker step. For example, if
			// pickercount is 7, it becomes 8 and the step ends.
			pickercount++;
			if(pickercount>=8)
			{
				pickercount=0;
				c.GetComponent<SpriteRenderer>().color = Color.gray;
				Destroy(c.GetComponent<dragscriptgenaric>());
				c.transform.position = new Vector2(-0.93f,-3.55f);
				Instantiate(particle,Vector2.zero,Quaternion.identity);
				c.GetComponent<Animator>().enabled=false;
				GameObject.Find("tools").transform.Find("tube").GetComponent<BoxCollider2D>().enabled=true;
				GameObject.Find("tools").transform.Find("tube").GetComponent<Animator>().enabled=true;
			}
		}
		// The dirt's collider is turned off so it counts once. The dirt then animates and moves
		// over 1 s to where the vacuum collider stood at the moment of the hit.
		if (gameObject.name == "vacumedirt" && c.gameObject.name == "vacumecollider") {
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<Animator>().enabled=true;
			gameObject.AddComponent<CCMoveTo>().create(c.transform.position, 1f,false);
			vacumedirtcount++;
			if(vacumedirtcount>=5)
			{
				Instantiate(particle,Vector2.zero,Quaternion.identity);
				vacumedirtcount=0;
				// Setting the volume to zero silences the vacuum's sound source without stopping
				// it.
				c.transform.parent.GetComponent<AudioSource>().volume=0f;
				c.transform.parent.GetComponent<SpriteRenderer> ().color = Color.gray;
				Destroy (c.transform.parent.GetComponent<dragscriptgenaric> ());
				c.transform.parent.transform.position = new Vector2 (-0.37f, -1.85f);
				c.transform.parent.GetComponent<Animator> ().enabled = false;
				GameObject.Find("tools").transform.Find("picker").GetComponent<BoxCollider2D>().enabled=true;
				GameObject.Find("tools").transform.Find("picker").GetComponent<Animator>().enabled=true;
			}
		}
		// Each cream spot plays its sound and starts its own animator and its gel child's
		// animator. Five spots finish the step.
		if (gameObject.name == "creamdirt" && c.gameObject.name == "tube") {
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<AudioSource>().Play();
			GetComponent<Animator>().enabled=true;
			transform.Find("gel").GetComponent<Animator>().enabled=true;
			gelcount++;
			if(gelcount>=5)
			{
				Instantiate(particle,Vector2.zero,Quaternion.identity);
				gelcount=0;
				c.GetComponent<SpriteRenderer>().color = Color.gray;
				Destroy(c.GetComponent<dragscriptgenaric>());
				// Unlike the other steps, the tube is parked by its local position, so the spot it
				// ends at depends on its parent.
				c.transform.localPosition = new Vector2(-2.3f,-3.04f);
				c.GetComponent<Animator>().enabled=false;
				GameObject.Find("tools").transform.Find("lazer").GetComponent<BoxCollider2D>().enabled=true;
				GameObject.Find("tools").transform.Find("lazer").GetComponent<Animator>().enabled=true;
			}
		}
	}
}
