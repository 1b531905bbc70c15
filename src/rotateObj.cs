/*
 * A collectible mineral that spins at 150 degrees per second and removes itself after a random
 * 15–50 s. On player contact it hides and drops its collider so it can't be collected twice. It
 * plays a sound through builderHUD and records its tag in PlayerPrefs. It then adds one to the
 * inventory: an existing matching item gets activateCount, otherwise a prefab from
 * Resources/inventory/<tag> fills the first empty slot. Finally it shows the player's matching
 * info panel for 1.5 s and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class rotateObj : MonoBehaviour {
	string tagOfmineral;
	Transform minerals_info;

	Transform proxyChild;

	GameObject gameCtrl;
	builderHUD bHUD;

	public List<Transform> allMineralsSlot = new List<Transform>();
	public List<string> allMineralTags = new List<string>();
	int countOfItem;

	Transform thisMineralSlot; //do któreego slotu chcę dodać dany item
	static Dictionary<string, int> et;
	GameObject proxy;

	void OnEnable(){
		gameCtrl = GameObject.FindGameObjectWithTag("gameCtrl");
		Invoke("destroy", Random.Range(15f,50f));
	}
	void Update () {
		transform.Rotate(Vector3.up * 150 * Time.deltaTime);
	}


	void OnTriggerEnter(Collider coll){
		if(coll.tag == "Player"){
			bHUD = gameCtrl.GetComponent<builderHUD>();
			StartCoroutine(bHUD.audioManager("collectItem", 0f));
			transform.GetComponent<MeshRenderer>().enabled = false;
			Destroy(transform.GetComponent<BoxCollider>());
			tagOfmineral = transform.tag;

			// The info panels sit on the player's third child. openMineralInfo expects wood,
			// leaves and seed to be its first three children.
			minerals_info = coll.transform.GetChild(2).transform;

			if(PlayerPrefs.HasKey(transform.tag) == false)
				PlayerPrefs.SetInt (transform.tag, 1);

			Transform inventory = bHUD.inventory;
			Transform inventoryMinerals = inventory.transform.FindChild("left_side").FindChild("minerals");

			// Records each slot's item, or the slot itself when it is empty, along with its tag.
			// This lets an empty slot met before the matching one still route the count to the
			// existing item.
			for (int j = 0; j < inventoryMinerals.transform.childCount; j++) {
				Transform childPl;
				childPl = inventoryMinerals.transform.GetChild(j);
				if(childPl.childCount == 0){
					allMineralsSlot.Add(childPl);
					allMineralTags.Add(childPl.tag);
				}else{
					allMineralsSlot.Add(childPl.GetChild(0));
					allMineralTags.Add(childPl.GetChild(0).tag);
				}
			}
		
			// Example with slots [empty, wood]: picking up wood reaches empty slot 0, finds wood
			// in the tag list, and counts on slot 1's item instead of creating a second one.
			for (int i = 0; i < inventoryMinerals.transform.childCount; i++) {
				thisMineralSlot = inventoryMinerals.transform.GetChild(i);

				//Check if slot already conains mineral from this item
				if(thisMineralSlot.transform.childCount == 1){
					if(thisMineralSlot.transform.GetChild(0).tag == transform.tag){
						thisMineralSlot.transform.GetChild(0).GetComponent<dragItem>().activateCount();
						break;
					}
				}

				//Check if slot doesnt already conains mineral from this item
				if(thisMineralSlot.transform.childCount == 0){
					/* SAMO DODAWANIE ITEMÓW - NIŻEJ */
						if(allMineralTags.Contains(transform.tag)){
							Transform tempMin = allMineralsSlot.Find(obiekt => obiekt.tag == transform.tag);
							tempMin.transform.GetComponent<dragItem>().activateCount();
							break;
						}

						proxy = Instantiate(Resources.Load("inventory/"+transform.tag)) as GameObject;
						proxy.transform.SetParent(thisMineralSlot);
						proxy.transform.localPosition = Vector3.zero;
						break;
				}
			}

			openMineralInfo();
		}
		
	}

	void destroy(){
		if(transform.parent.childCount == 1){
			Destroy(transform.parent.gameObject);
		}else{	
			Destroy(transform.gameObject);
		}
	}

	void openMineralInfo () {
		foreach (Transform child in minerals_info.transform) {
			child.transform.gameObject.SetActive(false);
		}

		// Any other tag leaves every panel hidden and proxyChild unset, which the null check in
		// deactiv allows for.
		switch (tagOfmineral) {
			case "wood":
				proxyChild = minerals_info.transform.GetChild (0).transform;
				proxyChild.transform.gameObject.SetActive (true);
			break;
			
			case "leaves":
				proxyChild = minerals_info.transform.GetChild (1).transform;
				proxyChild.transform.gameObject.SetActive (true);
			break;
			
			case "seed":
				proxyChild = minerals_info.transform.GetChild (2).transform;
				proxyChild.transform.gameObject.SetActive (true);
			break;
		}

		Invoke("deactiv", 1.5f);
	}
	void deactiv(){
		if(proxyChild != null)
			proxyChild.transform.gameObject.SetActive(false);
		Destroy(transform.gameObject);
	}
}
