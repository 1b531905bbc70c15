/*
 * Starts a game from the menu. playGameOn goes straight to playGameTrue unless the amazon flag is
 * set. In that case it needs the PlayerPrefs key access or a matching entitlement, and otherwise
 * does nothing. playGameTrue enters tutorial mode, hides one ad and moves the other to the origin.
 * It plays the menu animations, enables the controller, HUD, camera and character, starts mech
 * creation if a creator is assigned, and destroys the menu camera.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class playGame : MonoBehaviour {

	public Animator title;
	public mainCharacterCtrl mCh;
	public GameObject gameCtrl;
	public GameObject mainCam;
	public GameObject camA;
	public GameObject iBoton;
	public GameObject Joystick;

	public GameObject strzelaj;
	public GameObject celownik;

	List<string> entitlements; // Lista kupionych przedmiotów

	//Poziom zadowolenia
	public GameObject poziomZadowolenia;

	public RectTransform ad;
	public RectTransform ad2;
	public bool amazon;
	public tworcaMechow tm;


	void Start () {
		
	}

	public void playGameOn () {
		if(!amazon){
			playGameTrue();
			return;
		}
		// The null check makes a missing entitlement list count as not owned.
		if ( PlayerPrefs.HasKey( "access") || (entitlements != null && entitlements.Contains( "solratec.destroyit.fullversionunlocker"))) {
			playGameTrue();
			return;
		}
	}
	public void playGameTrue(){
		globalData.dataGlobal.inTutorial = true;
		ad.gameObject.SetActive(false);
		ad2.anchoredPosition = new Vector2(0,0);
		GetComponent<Animator>().Play("play_anim");
		title.Play("menu_anim");
		gameCtrl.SetActive(true);
		iBoton.SetActive(true);
		strzelaj.SetActive(true);
		celownik.SetActive(true);
		mainCam.SetActive(true);
		Joystick.SetActive(true);
		mCh.enabled = true;
		poziomZadowolenia.SetActive(true);

		if(tm != null){
			tm.rozpocznijTworzenieMechow();	
		}
		
		Destroy(camA);
	}
	/// <summary>
	/// pause freezes time. unPause also clears the tutorial flag that playGameTrue sets.
	/// </summary>
	public void pause(){
		Time.timeScale = 0;
	}

	public void unPause(){
		globalData.dataGlobal.inTutorial = false;
		Time.timeScale = 1;
	}
}
