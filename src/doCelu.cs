/*
 * A projectile that, unless isRobot is set, turns to face globalData.dataGlobal.cel, gets one push
 * along its own forward axis, and then handles each hit by the tag of what it struck. Cars and
 * factories are removed from the shared lists and destroyed, with their wreck child left behind.
 * Antenna objects release the child they hold, mechs lose health and are destroyed at zero, and
 * any other hit just hides this object. Scoring hits go through dodajWynik, which needs the bHUD
 * found in Start and schedules zniszcz to destroy this object one second later.
 */
using UnityEngine;
using UnityEngine.UI ;

public class doCelu : MonoBehaviour {
		/// <summary>
		/// Prywatna zmienna typy Vector3.
		/// Ona będzie przechowywać pozycję celu.
		/// </summary>
		private Vector3 pos;
		/// <summary>
		/// Prywatna Zmienna
		/// Będzie przechowywała odnośnik do skryptu HUD.
		/// </summary>
		private builderHUD bHUD;
		/// <summary>
		/// Prywatna zmienna typy GameObject.
		/// Przechowuje w sobie Gameobject Obrazu Punktacji.
		/// Jaki obrazek z ilosciaa punktów akurat będzie tworzony. 
		/// </summary>
		private GameObject punkty;
		/// <summary>
		/// Prywatna zmienna typy Text.
		/// Przechowuje w sobie tekst wyniku.
		/// </summary>
		private Text wynik;
		/// <summary>
		///  Prywatna zmienna typy Transform.
		///  Przechowuje w sobie Referencję do Transforma wraku.
		/// </summary>
		private Transform wrak;
		/// <summary>
		/// Publiczna zmienna typy GameObject.
		/// Żeby można bylo przypisac z Unity Obrazek Punktacji. 
		/// </summary>
		public GameObject punktyImg;
		public bool isRobot;

		void Start () {
			if (!isRobot)
			{
				pos = globalData.dataGlobal.cel;
				transform.LookAt(pos);
			}

			// The force is given in local space, 12000 forward and 15 up, and is applied in a
			// single call, so it acts as one push.
			transform.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0f, 15f, 12000f)));

			bHUD = GameObject.FindGameObjectWithTag("gameCtrl").GetComponent<builderHUD>();	
		}

		void OnCollisionEnter(Collision coll){
			if (coll.collider.tag == "auto" || coll.collider.tag == "factory"){
				if (coll.collider.tag == "factory"){
					// A factory keeps its wreck as child 0 and a car keeps it as child 1. A car
					// with no child 1 has no wreck to show.
					wrak = coll.transform.GetChild(0);
					globalData.dataGlobal.fabryki.Remove(coll.transform.gameObject);
				}else if ( coll.transform.childCount > 1){
					wrak = coll.transform.GetChild(1);
				}
				
				// Retagging makes later collisions with this object skip every scoring branch. It
				// also makes the "auto" check at the end of dodajWynik false for hits handled
				// here.
				coll.collider.tag = "Untagged";
				if (wrak != null){
					// The wreck is detached first because destroying the hit object would also
					// destroy its children.
					wrak.SetParent (null);
					wrak.gameObject.SetActive(true);
				}

				dodajWynik(coll);

				globalData.dataGlobal.auta.Remove(coll.transform.gameObject);
				Destroy(coll.gameObject);
				// liczbaAut drops by one for factories as well as for cars.
				globalData.dataGlobal.liczbaAut --;


			}else if (coll.collider.tag == "antena"){
				// Destroy is deferred to the end of the frame, so the wrapper still counts as
				// child 0 below. A childCount above 1 means a second child exists, and that child
				// is shown. Otherwise the antenna is removed from anteny and its parent is
				// destroyed.
				GameObject wide = coll.transform.GetChild(0).gameObject;
				GameObject to_collect = wide.transform.GetChild(0).gameObject;
				to_collect.transform.SetParent(null);
				to_collect.SetActive(true);
				Destroy(wide.gameObject);
				if(coll.transform.childCount > 1){
					GameObject to_activate = coll.transform.GetChild(1).gameObject;
					to_activate.SetActive(true);
				}else{
					globalData.dataGlobal.anteny.Remove(coll.transform.gameObject);
					Destroy(coll.transform.parent.gameObject);
				}
				dodajWynik(coll);
				
			}else if (coll.collider.tag == "mech"){
				Animator getAnim = coll.collider.GetComponent<Animator>();
				coll.collider.transform.LookAt(Camera.main.transform, Vector3.up);
				// Zeroing x and z keeps the mech upright, so it turns toward the camera around y
				// only.
				coll.collider.transform.eulerAngles = new Vector3(0, coll.collider.transform.eulerAngles.y,  0 );
				mechCtrl getMech = coll.transform.GetComponent<mechCtrl>();
				Instantiate(getMech.wrakRobota,coll.contacts[0].point,coll.transform.rotation);
				// The int overload excludes its maximum, so each hit takes 5 to 19.
				getMech.mojeZdrowie -= Random.Range(5,20) ;
				if (getMech.mojeZdrowie <= 0){
					GameObject jetpak = coll.transform.FindChild("jetpack").gameObject;
					jetpak.transform.parent = null;
					jetpak.SetActive(true );
					globalData.dataGlobal.auta.Remove(coll.gameObject);
					globalData.dataGlobal.atakujaceMniePostacie.Remove(coll.gameObject);
					// Destroyed Unity objects compare equal to null, so this drops stale entries.
					globalData.dataGlobal.atakujaceMniePostacie.RemoveAll(pustePostacie => pustePostacie ==null);
					
					GameObject mainCharacter = GameObject.FindGameObjectWithTag("Player");
					mainCharacterCtrl getMainChar = mainCharacter.GetComponent<mainCharacterCtrl>() ;
					if (!getMainChar.enabled ){
						getMainChar.enabled = true;
					}
					
					Destroy(coll.gameObject);
					globalData.dataGlobal.liczbaMechow--;
					globalData.dataGlobal.dodajMecha();
					// coll can still be read here because the Destroy above takes effect at the
					// end of the frame.
					dodajWynik(coll);
					
				}
				getAnim.Play("mech_hitten");
				getMech.zmienAnim = 0;
				getMech.attack = true;
				Invoke("zniszcz",1f);
				
			}else {
				if (globalData.dataGlobal.atakujaceMniePostacie.Count == 0){
					globalData.dataGlobal.atakowanie = false;
				}
				
				DestroyObject(transform.GetComponent<MeshRenderer>());
				Invoke("zniszcz",1f);
				
			}
		}

		void zniszcz(){
			Destroy(transform.gameObject);
		
		}

		void zmienKolorTekstu(){
			wynik.color = Color.yellow;
		}

		/// <summary>
		/// The random index picks both the sprite and the points. Index k adds (k + 1) * 100, so
		/// index 3 adds 400, and indices above 8 add nothing.
		/// </summary>
		void dodajWynik(Collision coll){
			StartCoroutine(bHUD.audioManager("peopleScream",0));
			punkty = Instantiate(punktyImg,Vector3.zero, Quaternion.identity) as GameObject;
			GameObject getCanvas = GameObject.FindGameObjectWithTag("canvas");
			punkty.transform.SetParent(getCanvas.transform);
			punkty.transform.eulerAngles = new Vector3(0,0, Random.Range(-45f,45f));
			float rotateSpeedImg = Random.Range (1f,2f);
			punkty.transform.localScale = new Vector3(rotateSpeedImg, rotateSpeedImg);
			Image c = punkty.transform.GetComponent<Image>();
			int no = Random.Range(0,bHUD.punktacjaImgs.Length);

			c.sprite = bHUD.punktacjaImgs [no];


			punkty.transform.position = Camera.main.WorldToScreenPoint(globalData.dataGlobal.cel);
			wynik = GameObject.FindGameObjectWithTag("wynik").GetComponent<Text>();
			
			switch (no){
			case 0:
				globalData.dataGlobal.wynik += 100;
				break;
			case 1:
				globalData.dataGlobal.wynik += 200;
				break;
			case 2:
				globalData.dataGlobal.wynik += 300;
				break;
			case 3:
				globalData.dataGlobal.wynik += 400;
				break;
			case 4:
				globalData.dataGlobal.wynik += 500;
				break;
			case 5:
				globalData.dataGlobal.wynik += 600;
				break;
			case 6:
				globalData.dataGlobal.wynik += 700;
				break;
			case 7:
				globalData.dataGlobal.wynik += 800;
				break;
			case 8:
				globalData.dataGlobal.wynik += 900;
				break;
			}

			GameObject mainCharacter = GameObject.FindGameObjectWithTag("Player");
			mainCharacterCtrl getMainChar = mainCharacter.GetComponent<mainCharacterCtrl>();
			getMainChar.aktualnijExp();
		
			// The value is clamped at 1: 0.9 becomes 1.1 and is then set back to 1.
			globalData.dataGlobal.poziomZadowolenia += 0.2f;
			if (globalData.dataGlobal.poziomZadowolenia >= 1){
				globalData.dataGlobal.poziomZadowolenia = 1;
			}

			// The label flashes red and turns yellow after 0.3 s, which runs before zniszcz at 1
			// s.
			wynik.color = Color.red;
			wynik.text = globalData.dataGlobal.wynik.ToString();
			Invoke("zmienKolorTekstu",0.3f);
			Invoke("zniszcz",1f);
			// Removing the Rigidbody and MeshRenderer stops and hides the projectile for the
			// second before it is destroyed.
			DestroyObject(transform.GetComponent<Rigidbody>());

			DestroyObject(transform.GetComponent<MeshRenderer>());
			if (coll.collider.tag == "auto"){
				Destroy(coll.transform.gameObject);
			}


		}


}
