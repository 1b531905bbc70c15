/*
 * Drives a clickable animated object between two perches, using the Animator bools canFly, flyAway
 * and canLand as its only state. A click while canLand is set sends it away to the world's
 * ara_target; any other click plays prepareToFly and sets canFly. Update moves it only while the
 * base layer is in the fly state, so the flags alone do not move it. Sounds come from
 * builderHUD.audioManager on the gameCtrl object.
 */
using UnityEngine;

public class ara_Ctrl : MonoBehaviour {

	private GameObject mainCharacter;
	private GameObject world;
	private Animator myAnim;

	private bool stopPrepare;
	private GameObject randomWorld;
	private Vector3 myPos;
	private GameObject gameCtrl;
	private builderHUD bHUD;

	private GameObject particleS;

	void Awake () {
		// This lookup depends on a fixed child order four levels deep under the Player, and
		// changing that hierarchy breaks it.
		mainCharacter = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(2).GetChild(0).GetChild(0).gameObject;
		world = GameObject.FindGameObjectWithTag("world");
		gameCtrl = GameObject.FindGameObjectWithTag("gameCtrl");
		bHUD = gameCtrl.GetComponent<builderHUD>();
		particleS = transform.GetChild(2).gameObject;
		myAnim = GetComponent<Animator>();
	}

	void Update () {
		if(myAnim.GetBool("canFly") == true && myAnim.GetBool("flyAway") == false)
		{
			if(myAnim.GetCurrentAnimatorStateInfo(0).IsName("fly"))
			{
				if(!stopPrepare)	{
					stopPrepare = true;
				}

				myPos = transform.position;
				// Within 30 units it perches: it is parented to the character at a fixed local
				// offset, canFly is cleared and canLand is set, so the next click sends it away.
				if(Vector3.Distance(myPos, mainCharacter.transform.position) <= 30.0f)
				{
					transform.parent = mainCharacter.transform;
					myAnim.SetBool("canFly", false);
					transform.localRotation = new Quaternion(0, 0, 0, 0);
					transform.localPosition = new Vector3(-2, 1, 0);
					myAnim.SetBool("canLand", true);
				}
				else 
				{	
					if(Vector3.Distance(myPos, mainCharacter.transform.position) >= 29.0f) {
						transform.LookAt(mainCharacter.transform);
					}
					transform.position = Vector3.Lerp(transform.position, mainCharacter.transform.position, 0.8f * Time.deltaTime);
				}
			}
		}
		if(myAnim.GetBool("flyAway") == true)
		{
			myPos = transform.position;

			myAnim.SetBool("canFly", true);

			if(myAnim.GetCurrentAnimatorStateInfo(0).IsName("fly"))
			{
				transform.position = Vector3.Lerp(transform.position, world.transform.position, (0.9f * Time.deltaTime) / 2);
				transform.LookAt(world.transform.FindChild("ara_target").transform);
				// Distance is measured to the world's origin, not to ara_target. canLand stays set
				// for only one second, after which a click starts a new flight toward the player.
				if(Vector3.Distance(world.transform.position, myPos) <= 10.0f)
				{
					myAnim.SetBool("flyAway", false);
					transform.localRotation = new Quaternion(0, 0, 0, 0);
					transform.localPosition = new Vector3();
					myAnim.SetBool("canFly", false);
					
					myAnim.SetBool("canLand", true);
					Invoke("flipCanLand", 1.0f);
				}
			}
		}
	}

	private void OnMouseUp() {
		if(myAnim.GetBool("canLand") == true) {
			myAnim.SetBool("canLand", false);
			Invoke("enableParticle", 0.3f);
			Invoke("disableParticle", 2.0f);
			transform.parent = world.transform.FindChild("ara_target").transform;
			myAnim.SetBool("flyAway", true);
			StartCoroutine(bHUD.audioManager("parrot", 0.4f));
		}
		else
		{
			myAnim.Play("prepareToFly");
			particleS.SetActive(true);
			Invoke("disableParticle", 2.0f);
			myAnim.SetBool("canFly", true);
			StartCoroutine(bHUD.audioManager("parrot", 0.0f));
		}
	}

	void flipCanLand() {
		myAnim.SetBool("canLand", false);
	}

	void disableParticle() {
		particleS.SetActive(false);
	}

	void enableParticle() {
		particleS.SetActive(true);
	}

}
