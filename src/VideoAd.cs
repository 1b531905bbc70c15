/*
 * Registers its object globally on Awake; wlaczVideoAd hides it and one second later sets the item
 * kind to rakieta and passes 10 to infoItemow.
 */
using UnityEngine;

public class videoAd : MonoBehaviour {
	public mainCharacterCtrl mCh;
	private void Awake(){
		globalData.dataGlobal.videoAd = transform.gameObject;
	}
	
	public void wlaczVideoAd(){
		Invoke("koniecReklamy",1);
		transform.gameObject.SetActive(false);
	}
	
	private void koniecReklamy(){
			globalData.dataGlobal.rodzajItemu = "rakieta";
			globalData.dataGlobal.ustawRodzajItemu();
			mCh.infoItemow(10,false);
	}
	
}
