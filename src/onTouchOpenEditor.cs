/*
 * Toggles a builder editor on mouse-up. Opening shows the named panel under Canvas/all_builder_UI,
 * hides builder_ui, marks builderHUD as building, asks it to disable all grids and shows the
 * sibling grids_data. Closing reverses these and clears updateMeshBool. Start must run first,
 * because it looks up every one of these objects by name or tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class onTouchOpenEditor : MonoBehaviour {

	GameObject canvas;
	GameObject builderUIToActivate;
	GameObject UIDeactiv;
	public string uiOfBuilder;
	bool isEnabled;
	GameObject gameCtrl;
	GameObject gridsData;

	void Start(){
		canvas = GameObject.Find("Canvas");
		builderUIToActivate = canvas.transform.FindChild("all_builder_UI").FindChild(uiOfBuilder).gameObject;
		UIDeactiv = canvas.transform.FindChild("builder_ui").gameObject;
		gameCtrl = GameObject.FindGameObjectWithTag("gameCtrl");
		gridsData = this.transform.parent.FindChild("grids_data").gameObject;
	}
	void OnMouseUp(){
		if(isEnabled == false){
            builderUIToActivate.SetActive(true);
			UIDeactiv.SetActive(false);
			gameCtrl.GetComponent<builderHUD>().builderBuilding = true;
			gameCtrl.GetComponent<builderHUD>().SendMessage("disableAllGrid");
			gridsData.SetActive(true);
        }else{
			builderUIToActivate.SetActive(false);
			UIDeactiv.SetActive(true);
			gameCtrl.GetComponent<builderHUD>().builderBuilding = false;
			gameCtrl.GetComponent<builderHUD>().updateMeshBool = false;
			gridsData.SetActive(false);
        }
        isEnabled = !isEnabled;
	}
	void OnDisable(){
		// Disabling inverts the open flag and clears updateMeshBool, but leaves every panel's
		// active state as it was.
		isEnabled = !isEnabled;
		gameCtrl.GetComponent<builderHUD>().updateMeshBool = false;
	}
}
