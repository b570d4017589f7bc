/*
 * Drives two tap tasks through the shared static tapcount. Three taps on "injectionbig" fill the
 * syringe and bring in the injection tray. Tapping "blood-presure" opens the gauge view, where
 * four taps fill the bar, spawn a particle and enable the drip tool.
 */
using UnityEngine;

public class MommyDeliveryScene : MonoBehaviour {
		/// <summary>
		/// Static, so all copies count together. Each finished task resets it to 0, which lets the
		/// next task start from zero.
		/// </summary>
		public static int tapcount=0;
	public GameObject injectiontray;
	public GameObject bloodpressuremachine;
	public GameObject bloodpressurebig;
	public GameObject particle;

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown(){
		
		if(gameObject.name=="injectionbig"){
		
			GetComponent<AudioSource>().Play ();
			gameObject.transform.Find("2").localPosition=new Vector3(0,gameObject.transform.Find("2").localPosition.y-0.175f,0);
		GameObject inj=gameObject.transform.Find("3").gameObject;
			// Each tap lowers part "2" by 0.175 and grows part "3" by 0.33 in y, so three taps add
			// 0.99 to its y scale.
			inj.transform.localScale=new Vector3(1,inj.transform.localScale.y+0.33f,1);
			tapcount++;
			if(tapcount>=3){
				tapcount=0;
				gameObject.SetActive(false);
				GameObject.Find("injection").GetComponent<SpriteRenderer>().enabled=true;
				GameObject.Find("tools").transform.Find("injection").GetComponent<SpriteRenderer>().color=Color.gray;
				injectiontray.SetActive(true);



			}//end of if tap count
		

		}
		
		if(gameObject.name=="blood-presure"){
		
				gameObject.GetComponent<SpriteRenderer>().enabled=false;
			bloodpressurebig.SetActive(true);
			bloodpressuremachine.SetActive(true);


			
		
		}//end of if
		
		
		if(gameObject.name=="blood-presurebig"){

			GameObject bar=bloodpressuremachine.transform.Find("bar").gameObject;
			// Four taps add 1.32 to the bar's y scale before the view closes.
			bar.transform.localScale=new Vector3(1,bar.transform.localScale.y+0.33f,1);
			tapcount++;
			GetComponent<AudioSource>().Play ();

			if(tapcount>=4){
				tapcount=0;
				Instantiate(particle,Vector3.zero,Quaternion.identity);
				bloodpressurebig.SetActive(false);
				bloodpressuremachine.SetActive(false);
				GameObject.Find("tools").transform.Find("drip").GetComponent<Animator>().enabled=true;
				GameObject.Find("tools").transform.Find("drip").GetComponent<BoxCollider2D>().enabled=true;

			
			}

		}


		}
	
}
