/*
 * Loops a hand motion: each cycle removes the last CCMoveTo, snaps the object back to startpoint
 * and moves it toward movepoint over 1 s. The cycle restarts every 1.1 s.
 */
using UnityEngine;

public class MovehandForever : MonoBehaviour {
	public Vector3 movepoint;
	public Vector3 startpoint;
	// Use this for initialization
	void Start () {
		movehand();
	}
	
	void movehand(){
	Destroy(this.GetComponent<CCMoveTo>());
	transform.localPosition=startpoint;
		float time=1;
			gameObject.AddComponent<CCMoveTo>().create(movepoint,time,true);
		
	Invoke("movehand",time+0.1f);

	}
}
