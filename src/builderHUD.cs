/*
 * Toggles a builder mode that swaps the main camera for builderCamera, changes the fog distance,
 * shows or hides editor icons and builder menus, and keeps the grid tiles near the builder camera
 * visible. While the mode is on, Update calls updateMesh every frame, and the builderBuilding and
 * enable flags decide whether it does anything. The class also toggles the weapon and the
 * inventory. audioManager is the shared sound entry point that other scripts start as a coroutine
 * on this component.
 */
using UnityEngine;
using System.Collections;

public class builderHUD : MonoBehaviour {

	private GameObject mainCharacter;
	private GameObject mainCamera;
	/// <summary>
	/// Holds true while builder mode is on. enableBuilder flips it, and updateMesh only works while
	/// it is set.
	/// </summary>
	public bool enable;
	public bool weaponsOn;

	public Transform buildTarget;
	private Transform cameraTarget;
	private Animator mainCharacterAnim;
	private GameObject weapon;

	public AudioClip[] soundClips;
	private AudioSource audioS;
	public bool walkAudio;

	private GameObject hitBtn;
	private GameObject canvasParent;
	private GameObject builderUI;
	public GameObject allBuilderUI;
	public Transform builderCamera;

	private GameObject world;
	private GameObject gridSystem;

	/// <summary>
	/// While this is set, updateMesh leaves the grid as it is.
	/// </summary>
	public bool builderBuilding;
	private bool disableGrid;	
	public bool updateMeshBool;

	public Transform inventory;
	private bool inventoryOpen;

	public Sprite[] punktacjaImgs;
	private static System.Collections.Generic.Dictionary<string, int> dt;

	/// <summary>
	/// Scene objects are looked up only on the first enable, so later enables reuse the cached
	/// references.
	/// </summary>
	void OnEnable () {

		if(mainCharacter == null) {
			mainCharacter = GameObject.FindGameObjectWithTag("Player");
			mainCharacterAnim = mainCharacter.GetComponent<Animator>();
			canvasParent = GameObject.Find("Canvas");
			builderUI = canvasParent.transform.FindChild("builder_ui").gameObject;
			world = GameObject.FindGameObjectWithTag("world");
			audioS = GetComponent<AudioSource>();
			mainCamera = GameObject.FindGameObjectWithTag("MainCamera");	
		}
	}

	public void enableBuilder() {
		if(enable == false) {
			// The grid is the first child of the world object and is cached here. The off branch
			// and disableAllGrid rely on an earlier call having set it.
			if(gridSystem == null) {
				gridSystem = world.transform.GetChild(0).gameObject;
			}

			builderCamera.gameObject.SetActive(true);
			mainCamera.GetComponent<Camera>().enabled = false;
			RenderSettings.fogEndDistance = 1200.0f;
			GameObject[] showAllIcons = GameObject.FindGameObjectsWithTag ("allIconsToShowHide");

			if(showAllIcons.Length > 0) {
				foreach (GameObject singleIcon in showAllIcons)
				{
					singleIcon.GetComponent<onTouchOpenEditor> ().enabled = true;
					singleIcon.GetComponent<SpriteRenderer> ().enabled = true;
					singleIcon.GetComponent<BoxCollider> ().enabled = true;
				}
			}

			builderUI.SetActive(true);
			enable = true;
		}
		else {
			builderCamera.gameObject.SetActive(false);
			mainCamera.GetComponent<Camera>().enabled = true;
			RenderSettings.fogEndDistance = 800.0f;

			// Turning the mode off hides every grid_on tile, deactivates each child menu of
			// allBuilderUI and clears the building flags. Objects tagged allObjToShowHide are
			// deactivated only when at least one icon is found.
			for(int i = 0; i < gridSystem.transform.childCount; i++) {
				GameObject singlePart = gridSystem.transform.GetChild(i).gameObject;

				if(singlePart.tag == "grid_on") {
					MeshRenderer meshR = singlePart.GetComponent<MeshRenderer>();
					meshR.enabled = false;
					BoxCollider boxC = singlePart.GetComponent<BoxCollider>();
					boxC.enabled = false;
				}
			}

			builderUI.SetActive(false);
			for(int i = 0; i < allBuilderUI.transform.childCount; i++) {
				Transform allMenu = allBuilderUI.transform.GetChild(i);

				allMenu.gameObject.SetActive(false);
			}
			builderBuilding = false;
			updateMeshBool = false;
			enable = false;

			GameObject[] listAllIcons = GameObject.FindGameObjectsWithTag ("allIconsToShowHide");
			if(listAllIcons.Length > 0) {

				GameObject[] allObjToHide = GameObject.FindGameObjectsWithTag ("allObjToShowHide");
				foreach (GameObject allBuiltObjects in allObjToHide) 
				{
					allBuiltObjects.transform.gameObject.SetActive (false);
				}

				foreach (GameObject singleIcon in listAllIcons)
				{
					singleIcon.GetComponent<onTouchOpenEditor> ().enabled = false;
					singleIcon.GetComponent<SpriteRenderer> ().enabled = false;
					singleIcon.GetComponent<BoxCollider> ().enabled = false;
				}
			}
		}
	}

	public void enableWeapon() {
		StartCoroutine(audioManager("pull", 0.0f));
		// The animator flag is flipped first and then read back, so the weapon object follows the
		// new value and each call alternates between showing and hiding it.
		mainCharacterAnim.SetBool("_playIdlePull", !mainCharacterAnim.GetBool("_playIdlePull"));

		if(mainCharacterAnim.GetBool("_playIdlePull") == true) {
			globalData.dataGlobal.bronDoWlaczenia.SetActive(true);
			weaponsOn = true;
		}
		else {
			globalData.dataGlobal.bronDoWlaczenia.SetActive(false);
			weaponsOn = false;
		}
	}

	public void disableAllGrid() {
		for(int i = 0; i < gridSystem.transform.childCount; i++) {
			GameObject singlePart = gridSystem.transform.GetChild(i).gameObject;
			
			if(singlePart.tag == "grid_on") {
				MeshRenderer meshR = singlePart.GetComponent<MeshRenderer>();
				meshR.enabled = false;
				BoxCollider boxC = singlePart.GetComponent<BoxCollider>();
				boxC.enabled = false;
			}
		}
	}

	void Update () {
		updateMesh();
	}

	/// <summary>
	/// In builder mode, and only when builderBuilding is not set, grid_on tiles within 700 units of
	/// the builder camera get their renderer and collider turned on, and every other child gets
	/// both turned off. A ray then points down from 2 units above the player, because subtracting a
	/// negative y offset raises the origin. It reaches up to 100 units and hides the grid_on tile
	/// it hits, so the tile under the player stays hidden.
	/// </summary>
	void updateMesh () {
		if(!builderBuilding && enable) {
			for(int i = 0; i < gridSystem.transform.childCount; i++) {
				GameObject singlePart = gridSystem.transform.GetChild(i).gameObject;
			
				MeshRenderer meshR = singlePart.GetComponent<MeshRenderer>();
				BoxCollider boxC = singlePart.GetComponent<BoxCollider>();
				if(singlePart.tag == "grid_on" && Vector3.Distance(builderCamera.transform.position, singlePart.transform.position) <= 700.0f) {
					meshR.enabled = true;
					boxC.enabled = true;
				}
				else {
					meshR.enabled = false;
					boxC.enabled = false;
				}

				if(i == gridSystem.transform.childCount)
					i = 0;

				updateMeshBool = false;
			}

			RaycastHit updateMeshHit;
			Physics.Raycast(mainCharacter.transform.position - new Vector3(0f, -2f), mainCharacter.transform.TransformDirection(Vector3.down * 100f), out updateMeshHit, 100f);
			if(updateMeshHit.collider != null && updateMeshHit.collider.tag == "grid_on")
			{
				MeshRenderer updateMeshMr = updateMeshHit.collider.GetComponent<MeshRenderer>();
				updateMeshMr.enabled = false;
				BoxCollider updateMeshBc = updateMeshHit.collider.GetComponent<BoxCollider>();
				updateMeshBc.enabled = false;
			}
		}
	}

	/// <summary>
	/// Waits delay seconds, then plays the clip at the fixed index for name with a volume set for
	/// each sound. An unknown name plays nothing, and every case assumes soundClips has at least 19
	/// entries. Only "disapear" also sets walkAudio.
	/// </summary>
	public IEnumerator audioManager(string name, float delay) {
		yield return new WaitForSeconds(delay);
		switch (name) {
			case "tree_fall_down":
				audioS.PlayOneShot(soundClips[0], 1.0f);
				break;
			case "hit_wood":
				audioS.PlayOneShot(soundClips[1], 1.0f);
				break;
			case "walk":
				audioS.PlayOneShot(soundClips[2], 0.3f);
				break;
			case "disapear":
				audioS.PlayOneShot(soundClips[3], 0.25f);
				walkAudio = true;
				break;
			case "attempt":
				audioS.PlayOneShot(soundClips[4], 1.0f);
				break;
			case "pull":
				audioS.PlayOneShot(soundClips[5], 0.5f);
				break;
			case "spring":
				audioS.PlayOneShot(soundClips[6], 0.5f);
				break;
			case "builded":
				audioS.PlayOneShot(soundClips[7], 1.0f);
				break;
			case "changeItemPos":
				audioS.PlayOneShot(soundClips[8], 1.0f);
				break;
			case "collectItem":
				audioS.PlayOneShot(soundClips[9], 1.0f);
				break;
			case "parrot":
				audioS.PlayOneShot(soundClips[10], 0.1f);
				break;
			case "enemyPunch":
				audioS.PlayOneShot(soundClips[11], 1.0f);
				break;
			case "enemyHammerMiss":
				audioS.PlayOneShot(soundClips[12], 1.0f);
				break;
			case "enemyHitPlayer":
				audioS.PlayOneShot(soundClips[13], 1.0f);
				break;
			case "timeWrap":
				audioS.PlayOneShot(soundClips[14], 1.0f);
				break;
			case "bicycleBreak":
				audioS.PlayOneShot(soundClips[15], 0.4f);
				break;
			case "bicycleHit":
				audioS.PlayOneShot(soundClips[16], 0.7f);
				break;
			case "bicycleWoodHit":
				audioS.PlayOneShot(soundClips[17], 1f);
				break;
			case "peopleScream":
				audioS.PlayOneShot(soundClips[18], 0.3f);
				break;
		}
	}

	public void walkAudioFunc () {
		StartCoroutine(audioManager("walk", 0.0f));
	}

	/// <summary>
	/// Toggles by the private inventoryOpen flag and not by the object's active state, so the two
	/// must stay in step.
	/// </summary>
	public void activateInventory() {
		if(!inventoryOpen) {
			inventory.gameObject.SetActive(true);
		}
		else {
			inventory.gameObject.SetActive(false);
		}

		inventoryOpen = !inventoryOpen;
	}
}
