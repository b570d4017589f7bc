/*
 * Plays a sound and shrinks the object to 0.9 scale while pressed. On release it restores full
 * scale and, while the static flaglight is true, toggles the sprite of its light2 child.
 */
using UnityEngine;

public class TurnLighton : MonoBehaviour {
	public static bool flaglight = true;
	void Start () {
	
	}
	void Update () {
		
	}
	void OnMouseDown()
	{
		print (gameObject.name);
		GetComponent<AudioSource>().Play();
		transform.localScale = new Vector2 (0.9f, 0.9f);
	}
	void OnMouseUp()
	{
		transform.localScale = new Vector2 (1f, 1f);
		if (flaglight) {
			transform.Find ("light2").GetComponent<SpriteRenderer> ().enabled = !transform.Find ("light2").GetComponent<SpriteRenderer> ().enabled;
		}
	}
}
