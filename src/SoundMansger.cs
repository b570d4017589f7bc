using UnityEngine;

public class SoundMansger : MonoBehaviour {
	/// <summary>
	/// The first copy marks itself and survives scene loads; later copies from reloaded scenes
	/// destroy themselves. Static, so every copy checks the one mark.
	/// </summary>
	public 	static SoundMansger INSTANCE;
	public GameObject fadeout;
	string scenename;
	void Awake () {
		getinstance ();
		if(INSTANCE!=this){
			Destroy(gameObject);
			
		}
	}//end of awake function


	 public SoundMansger getinstance(){
		if(INSTANCE==null){//if it is null then make it the instance
			INSTANCE=this;
			DontDestroyOnLoad(gameObject);
			return INSTANCE;

		}else{
			return INSTANCE;
		}//end of if else
	}
	public void FadeTransition(string name){
		GameObject fade=Instantiate(fadeout,Vector3.zero,Quaternion.identity)as GameObject;
		fade.transform.parent=gameObject.transform;
		Destroy(fade,2f);
		scenename=name;
		// The scene loads at 1 s, midway through the 2 s fade, while the screen is covered.
		Invoke("changeScene",1f);
	}
	void changeScene(){
		Application.LoadLevel(scenename);
	}
}
