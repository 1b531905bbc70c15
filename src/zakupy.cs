/*
 * Shop panel: uruchomSklep toggles the panel and the joystick opposite each other, and buy maps a
 * generic item name to a store product identifier for whichever platform flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
 
public enum eWaterShaderType {
	None,
	WaterDiffuse,
	WaterHeightmap,
	WaterSimple
};

public class zakupy : MonoBehaviour {
	public Text[] waluta;
	public Text[] items;
	public GameObject joystick;
	public bool GooglePlay;
	public bool Amazon;
	public bool iOS;
	public bool WindowsPhone;
	List<string> entitlements = null;
	bool _isInited;
	/// <summary>
	/// Holds the product identifier chosen by the last buy call.
	/// </summary>
	private string itemToBuy;

	void Awake(){
	}
	
	public void uruchomSklep () {
		// Example: while the shop is open, a call closes it and shows the joystick; while closed,
		// it opens and hides the joystick.
		if(gameObject.activeInHierarchy){gameObject.SetActive(false);joystick.SetActive(true);}
		else{gameObject.SetActive(true);joystick.SetActive(false);}
	}

	/// <summary>
	/// Flags are checked in order GooglePlay, iOS, Amazon, WindowsPhone and the first true one
	/// wins; an unknown item or no flag leaves itemToBuy at its previous value.
	/// </summary>
	public void buy (string item) {
		if(GooglePlay){
			// Identifiers differ between stores in letter case and in the bikes pack size, so each
			// branch keeps its own spelling.
			if( item == "rockets"){
				itemToBuy = "solratec.destroyit.100rockets";
			}else if(item == "jetpacks"){
				itemToBuy = "solratec.destroyit.X50Jetpacks";
			}else if(item == "bikes"){
				itemToBuy = "solratec.destroyit.100bikes";
			}else if(item == "bigpack"){
				itemToBuy = "solratec.destroyit.x1000bigpack";
			}
		}else if(iOS){
			if( item == "rockets"){
				itemToBuy = "solratec.destroyit.X100Rockets";
			}else if(item == "jetpacks"){
				itemToBuy = "solratec.destroyit.X50Jetpacks";
			}else if(item == "bikes"){
				itemToBuy = "solratec.destroyit.X30Bikes";
			}else if(item == "bigpack"){
				itemToBuy = "solratec.destroyit.X1000Bigpack";
			}
		}else if(Amazon){
			if( item == "rockets"){
				itemToBuy = "solratec.destroyit.x100rockets";
			}else if(item == "jetpacks"){
				itemToBuy = "solratec.destroyit.x50jetpacks";
			}else if(item == "bikes"){
				itemToBuy = "solratec.destroyit.x30bikes";
			}else if(item == "bigpack"){
				itemToBuy = "solratec.destroyit.x1000bigpack";
			}
		}else if(WindowsPhone){
			if( item == "rockets"){
				itemToBuy = "solratec.destroyit.x100Rockets";
			}else if(item == "jetpacks"){
				itemToBuy = "solratec.destroyit.x50Jetpacks";
			}else if(item == "bikes"){
				itemToBuy = "solratec.destroyit.x30Bikes";
			}else if(item == "bigpack"){
				itemToBuy = "solratec.destroyit.x1000Bigpack";
			}
		}
	}
	
}
