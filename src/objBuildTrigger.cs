/*
 * When a Player-tagged collider enters, sets this transform as builderHUD's build target, finding
 * and caching gameCtrl once.
 */
using UnityEngine;

public class objBuildTrigger : MonoBehaviour {
    private GameObject gameCtrl;
    private builderHUD bHUD;

    void OnTriggerEnter(Collider coll){
    	if(coll.tag == "Player"){
    		if(gameCtrl == null){
    			gameCtrl = GameObject.Find("gameCtrl");
    			bHUD = gameCtrl.GetComponent<builderHUD>();
    		}
    		bHUD.buildTarget = gameObject.transform;
    	}
    }

}
