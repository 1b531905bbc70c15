/*
 * Runs a border-crossing transition when a collider tagged Player, vehicle_two_wheels or Untagged
 * enters. It hides the HUD, plays the shrink and camera animations and a sound, disables the main
 * camera and hides the AdMob banner. After delays of 4, 2 and 1 seconds it fades to black and
 * loads the configured scene index.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class przejscieGraniczne : MonoBehaviour {
	public GameObject ui;
	public Animator zmnniejszObraz;
	public Animator cameraAnim;
	public Animator sciemnijObraz;
	public int zaladujScene;
	public GameObject uiCelownik;
	public ibotonCtrl ibotonC;

	void OnTriggerEnter(Collider coll){
		if(coll.tag == "Player" || coll.tag == "vehicle_two_wheels" || coll.tag == "Untagged")
		{
			// When the jetpack flag is set, the iboton controller's jetpack call runs first and
			// the player object is deactivated.
			if(globalData.dataGlobal.jetpackFuel){
				ibotonC.jetpack();
				globalData.dataGlobal.graczGlowny.SetActive(false);
			}
			ui.SetActive(false);
			uiCelownik.SetActive(false);
			zmnniejszObraz.Play("przejscieGraniczne");
			Camera.main.enabled = false;
			this.GetComponent<AudioSource>().Play();
			cameraAnim.Play("anim_camera_przejscieGraniczne");
			Invoke("wlaczSciemnianieObrazu", 4f);
			AdMob_Manager.Instance.HideBanner (false);
		}
	}
	void wlaczSciemnianieObrazu(){
		sciemnijObraz.Play("anim_sciemnianieObrazu");
		Invoke("zaladujSceneS", 2f);
	}
	void zaladujSceneS(){
		this.Invoke("load", 1f);
	}
	void load(){
		SceneManager.LoadScene(zaladujScene);
	}
		
}
