/*
 * Moves its object linearly from where it stands at Start to a target over a set time, in local or
 * world space; callers add it and call create at once, setting the fields before Start runs.
 */
using UnityEngine;


public class CCMoveTo : MonoBehaviour {
	Vector3 dpoint;
	float distance,time;
	Vector3 startpoint;
	float i=0;
	float rate;
	public bool flaglocalspace;
	void Start () {
		if (flaglocalspace) {
			startpoint=transform.localPosition;
		}else{
			startpoint=transform.position;
		}
	}
	void MoveToPoint(){
		rate=1/time;

		if(i<1){
			// With t=2, i grows by deltaTime/2 and reaches 1 after about 2 seconds; an overshoot
			// past 1 is clamped by Lerp to the target.
			i=i+Time.deltaTime*rate;
		if(flaglocalspace){
			transform.localPosition=Vector3.Lerp(startpoint,dpoint,i);
		}else{
			transform.position=Vector3.Lerp(startpoint,dpoint,i);
		}
		}
	}

	public  void create(Vector3 p,float t,bool flag){
		dpoint=p;
		time=t;
		flaglocalspace=flag;

	}
	// Update is called once per frame
	void Update () {
		MoveToPoint();

	}
}
