/*
 * Every 6 to 10 seconds, cut to whole seconds, it picks the right or left hand at random. It
 * restarts that hand's animation by destroying its Animator and adding a new one with the matching
 * controller, then reschedules itself.
 */
using UnityEngine;

public class MoveCharacterHandsRandomly : MonoBehaviour {
		public RuntimeAnimatorController righthandanimation;
	public RuntimeAnimatorController lefthandanimation;
	public GameObject right;
	public GameObject left;
	// Use this for initialization
	void Start () {
		float random =(int)Random.Range(6f,10f);
		Invoke ("movehand", random);
	}

	void movehand(){

		int val=(int)(Random.value*100);
		
		val=val%2;

		if(val==1){
			print ("right hand");
			// DestroyImmediate removes the old Animator at once, so the new one can be added on
			// the same object in this call.
			DestroyImmediate(right.GetComponent<Animator>());
			right.AddComponent<Animator>().runtimeAnimatorController=righthandanimation;
		}else{
			print ("left hand");
			DestroyImmediate(left.GetComponent<Animator>());
			left.AddComponent<Animator>().runtimeAnimatorController=lefthandanimation;
		}//else close
		float random =(int)Random.Range(6f,10f);
		Invoke ("movehand", random);

	}//end of movehand
	
}
