/*
 * Pickup: each frame its first child faces the main camera and its second child spins 5 degrees. A
 * trigger from the player, a two-wheeler or an untagged car sets the global item kind from this
 * object's name, passes ileDodacJednostek to infoItemow, plays a sound and destroys the pickup a
 * second later.
 */
using UnityEngine;

public class zabierzObiekt : MonoBehaviour {

	Transform otoczka;
	Transform obiekt;
	public AudioSource aSource;
	mainCharacterCtrl mCh;
	public BoxCollider bc;
	public int ileDodacJednostek;
	// Use this for initialization
	void Start () {
		otoczka = transform.GetChild(0);
		obiekt = transform.GetChild(1);
	}
	
	// Update is called once per frame
	void Update () {
		if(Camera.main != null){
			otoczka.LookAt(Camera.main.transform.position);
		}
		obiekt.RotateAround(obiekt.transform.position,Vector3.up,5);
	}
	
	void OnTriggerEnter(Collider coll){
		if(coll.tag == "Player" || coll.tag == "vehicle_two_wheels" || coll.tag == "Untagged"){
			// The collider goes first so the same pickup cannot trigger twice during the
			// one-second wait.
			DestroyObject(bc);
			if(coll.tag == "Player"){
				mCh = coll.GetComponent<mainCharacterCtrl>();
			}else if(coll.tag == "vehicle_two_wheels"){
				// The character is looked up at child 4 of a two-wheeler, child 2 of a car, or on
				// the collider itself as a fallback.
				mCh = coll.transform.GetChild(4).GetComponent<mainCharacterCtrl>();
			}else{
				mCh = coll.transform.GetChild(2).GetComponent<mainCharacterCtrl>();
				if(mCh == null){
					mCh = coll.GetComponent<mainCharacterCtrl>();
				}
			}

			globalData.dataGlobal.rodzajItemu = transform.name;
			globalData.dataGlobal.ustawRodzajItemu();
			mCh.infoItemow(ileDodacJednostek,false);
			otoczka.gameObject.SetActive(false);
			obiekt.gameObject.SetActive(false);
			aSource.Play();
			Invoke("zniszcz",1);
		}
	}
	
	void zniszcz(){
		Destroy(transform.gameObject);
		// Each destroyed pickup lowers the global item count by one.
		globalData.dataGlobal.liczbaItemow--;
	}
	
}
