/*
 * Lets the player drag a toy with the mouse, shrinking it while held and showing the "dust bin"
 * only during the drag. Dropping the toy onto the bin destroys the toy, plays the bin's sound and
 * hides the bin again.
 */
using UnityEngine;

public class DragToy : MonoBehaviour {		
	public bool isdraggging ;
	void OnMouseDown(){
		isdraggging = true ;
		transform.localScale = new Vector2(0.8f,0.8f) ;
		GameObject.Find("dust bin").GetComponent<SpriteRenderer>().enabled = true ;
		GameObject.Find("dust bin").GetComponent<BoxCollider2D>().enabled = true ;
	}
	void OnMouseDrag(){
		if(isdraggging ){
			// A z of 10 places the toy 10 world units in front of the camera, so it follows the
			// cursor on that plane.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false ;
		}
	}
	void OnMouseUp(){
		isdraggging = false;
		transform.localScale = new Vector2(1,1) ;
		GameObject.Find("dust bin").GetComponent<SpriteRenderer>().enabled = false ;
		GameObject.Find("dust bin").GetComponent<BoxCollider2D>().enabled = false ;
	}
	void OnTriggerEnter2D(Collider2D c){
		if(c.gameObject.name == "dust bin"){
			// With a zero delay, Unity removes the object at the end of the frame, so the bin
			// lines below still run.
			Destroy(this.gameObject,0f);
			c.GetComponent<AudioSource>().Play();
			c.GetComponent<BoxCollider2D>().enabled = false ;
			c.GetComponent<SpriteRenderer>().enabled = false ;
		}
	}
}
