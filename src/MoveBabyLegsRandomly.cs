/*
 * At random intervals it replays a one-shot animation on either the right or the left object. It
 * does so by replacing that object's Animator with a new one carrying the matching controller.
 * movehand reschedules itself, so the loop runs for as long as the object lives.
 */
using UnityEngine;

public class MoveBabyLegsRandomly : MonoBehaviour {
	public RuntimeAnimatorController righthandanimation;
	public RuntimeAnimatorController lefthandanimation;
	public GameObject right;
	public GameObject left;
	public float mintime;
	public float maxtime;
	// Use this for initialization
	void Start () {
		// The delay is cut to whole seconds: mintime 2 and maxtime 5 mostly give 2, 3 or 4.
		float random =(int)Random.Range(mintime,maxtime);
		Invoke ("movehand", random);
	}

	void movehand(){

		int val=(int)(Random.value*100);
		
		// Odd values of 0..99 pick the right side, with about even odds.
		val=val%2;
		
		if(val==1){
			print ("right hand");
			DestroyImmediate(right.GetComponent<Animator>());
			right.AddComponent<Animator>().runtimeAnimatorController=righthandanimation;
		}else{
			print ("left hand");
			DestroyImmediate(left.GetComponent<Animator>());
			left.AddComponent<Animator>().runtimeAnimatorController=lefthandanimation;
		}//else close
		float random =(int)Random.Range(mintime,maxtime);
		Invoke ("movehand", random);

	}//end of movehand

}
