/*
 * Starts play from a menu button. rozpocznij always calls playGameOn, starts mech creation and
 * hides the menu panel. sprawdzCzyKupiono does the same only when the southCity key exists or the
 * purchased list holds the configured SKU.
 */
using UnityEngine;
using System.Collections.Generic;
public class rozpocznijGre : MonoBehaviour {
	List<string> kupioneRzeczy;
	public string SKUdoKupienia;
	public GameObject menuPanel;
	public tworcaMechow tm;
	public playGame pg;

	void Start () {

	}

	public void sprawdzCzyKupiono () {
		if(PlayerPrefs.HasKey("southCity")){
			pg.playGameOn();
			tm.rozpocznijTworzenieMechow();
			menuPanel.SetActive(false);
		}else{
			if ( kupioneRzeczy != null && kupioneRzeczy.Contains( SKUdoKupienia ) ) {
				pg.playGameOn();
				tm.rozpocznijTworzenieMechow();
				menuPanel.SetActive(false);
			}else{
				
			}
		}
	}
	public void rozpocznij(){
		pg.playGameOn();
		tm.rozpocznijTworzenieMechow();
		menuPanel.SetActive(false);
	}
}
