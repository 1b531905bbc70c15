using UnityEngine;

public class enableComeIn : MonoBehaviour {
	/// <summary>
	/// Publiczna zmienna typy GameObject.
	/// Przechowuje ona w sobie Prompt pojawiający się zaraz w przypadku
	/// podejścia gracza do samochodu.
	/// </summary>
	public GameObject come_in;
	/// <summary>
	/// Prywatna Zmiena która przechowuje w sobie kontroler pojazdów
	/// gracza.
	/// </summary>
	private vehicleController vc;
	/// <summary>
	/// Publiczna zmienna typu builderHUD.
	/// Przechowuje ona odnośnik do skryptu bHUD.
	/// </summary>
	public builderHUD bHUD;
	/// <summary>
	/// Prywatna flaga przechowująca w sobie informacje czy
	/// odtwarzanie dźwięku po kolizji jest chwilowo zablokowane.
	/// </summary>
	private bool canPlaySound;
	void Start () {
		// A lowered centre of mass steadies the vehicle. The vehicle starts kinematic until
		// something else changes that.
		transform.GetComponent<Rigidbody>().centerOfMass = new Vector3(0,-1,0);
		transform.GetComponent<Rigidbody>().isKinematic = true;
	}
	/// <summary>
	/// Metoda która uruchamia się, dopóki obiekt przebywa
	/// w triggerze pojazdu.
	/// </summary>
	/// <param name="coll">Collider znajdujący się w triggerze.</param>
	void OnTriggerStay(Collider coll){
		// While the player is in range, this vehicle becomes the one to drive and the enter prompt
		// is shown.
		if (coll.tag == "Player"){
			GameObject getMainChar = GameObject.FindGameObjectWithTag("Player");
			vc = getMainChar.GetComponent<vehicleController>();
			vc.vehicleToDrive = this.gameObject;
			vc.enabled = true;
			come_in.SetActive(true);
			
		}
		
	}
	/// <summary>
	/// Metoda która uruchomi się podczas wyjścia z jego trigera.
	/// </summary>
	/// <param name="coll">Collider opuszczający trigger.</param>
	void OnTriggerExit(Collider coll){
		// Leaving the trigger does not unlink the vehicle while uruchomHak is set.
		if (coll.tag == "Player" && !globalData.dataGlobal.uruchomHak){
			vc.vehicleToDrive = null;
			vc.enabled = false;
			come_in.SetActive(false);
		}
	}
	
	void OnCollisionEnter (Collision coll){
		// Despite the name, canPlaySound being true mutes hit sounds. Each collision mutes them
		// again and restarts a 2 s timer.
		if (!canPlaySound){
			if (coll.collider.tag == "wood_coll"){
				StartCoroutine(bHUD.audioManager("bicycleWoodHit",0));
			}else if(coll.collider.tag != "Player"){
				StartCoroutine(bHUD.audioManager("bicycleHit",0));
			}
		}
		Invoke("flipCanPlaySound",2f);
		canPlaySound = true;
	}
	void flipCanPlaySound(){
		canPlaySound = false;
	}
	
}
