/*
 * Shows an interstitial shortly after each scene loads, and on Android maps the back key to a
 * fixed earlier scene for each scene. On mainscene, the back key opens the quit popup instead.
 * Start reads the scene name once, and both ShowMonetizationAd and Update branch on it, so neither
 * works before Start has run. The two public handlers either close the app or hide the popup
 * again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KeyBackClick : MonoBehaviour {

	public GameObject quitPopup;
	/// <summary>
	/// The scene is kept only so that Start can read its name.
	/// </summary>
	private Scene currentScene;
	string sceneName;


	void Start () {

		currentScene = SceneManager.GetActiveScene();
		sceneName = currentScene.name;

		// The 0.2 second delay moves the ad call out of Start. It reads
		// ShowCharboostMethods.instance, which has to be set by then.
		Invoke ("ShowMonetizationAd", 0.2f);

	}

	void ShowMonetizationAd(){
	
		// selectionscene uses the Main location, four scenes use Mid, and every other scene shows
		// no ad.
		if (sceneName.Equals ("selectionscene")) {
			ShowCharboostMethods.instance.showCharboostInterstitial ("Main");
		} else if (sceneName.Equals ("handsplashscene")) {
			ShowCharboostMethods.instance.showCharboostInterstitial ("Mid");
		} else if (sceneName.Equals ("throatscenesplash")) {
			ShowCharboostMethods.instance.showCharboostInterstitial ("Mid");
		} else if (sceneName.Equals ("momydeliveryscene")) {
			ShowCharboostMethods.instance.showCharboostInterstitial ("Mid");
		} else if (sceneName.Equals ("momydeliveryrbcbackscene")) {
			ShowCharboostMethods.instance.showCharboostInterstitial ("Mid");
		}
	
	}





	void Update () {
		// Only Escape presses on Android are handled, since that key is the Android back key. On
		// other platforms nothing happens here.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			// mainscene is the root scene, so instead of loading a scene it shows the quit popup
			// with the Quit interstitial.
			if (sceneName.Equals ("mainscene")) {
				quitPopup.SetActive(true);
				ShowCharboostMethods.instance.showCharboostInterstitial ("Quit");
			} else if (sceneName.Equals ("selectionscene")) {
				// Each branch loads one fixed scene. For example, from throatminigame repeated
				// presses go to throatscene, throatscenesplash, characterSelection, selectionscene
				// and then mainscene. A scene not named in this chain ignores the key.
				SceneManager.LoadScene ("mainscene");
			} else if (sceneName.Equals ("characterSelection")) {
				SceneManager.LoadScene ("selectionscene");
			} else if (sceneName.Equals ("handsplashscene")) {
				SceneManager.LoadScene ("characterSelection");
			} else if (sceneName.Equals ("handxrayscene")) {
				SceneManager.LoadScene ("handsplashscene");
			} else if (sceneName.Equals ("handsurgeryscene")) {
				SceneManager.LoadScene ("handxrayscene");
			}  else if (sceneName.Equals ("throatscenesplash")) {
				SceneManager.LoadScene ("characterSelection");
			} else if (sceneName.Equals ("throatscene")) {
				SceneManager.LoadScene ("throatscenesplash");
			}  else if (sceneName.Equals ("throatminigame")) {
				SceneManager.LoadScene ("throatscene");
			} else if (sceneName.Equals ("momydeliveryscene")) {
				SceneManager.LoadScene ("characterSelection");
			} else if (sceneName.Equals ("rbcminigame")) {
				SceneManager.LoadScene ("momydeliveryscene");
			} else if (sceneName.Equals ("momydeliveryrbcbackscene")) {
				SceneManager.LoadScene ("rbcminigame");
			} else if (sceneName.Equals ("babysearchscene")) {
				SceneManager.LoadScene ("momydeliveryrbcbackscene");
			}else if (sceneName.Equals ("momydeliveryBloodPressure")) {
					SceneManager.LoadScene ("selectionscene");
			}else if (sceneName.Equals ("babycordscene")) {
				SceneManager.LoadScene ("selectionscene");
			} else if (sceneName.Equals ("babycheckupscene")) {
				SceneManager.LoadScene ("babycordscene");
			}else if (sceneName.Equals ("dressupscene")) {
				SceneManager.LoadScene ("selectionscene");
			}

		}
	}

	public void OnQuitPopupYesButtonClicked()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}

	public void OnQuitPopupNoButtonClicked()
	{

		// Hiding the popup leaves mainscene as it was, without reloading it.
		quitPopup.SetActive(false);
	}
}
