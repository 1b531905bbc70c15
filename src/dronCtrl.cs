using UnityEngine;

/// <summary>
/// Drone that turns toward the player and, every 0.2 s, leaves a smoke effect where its forward ray
/// hits.
/// </summary>
public class dronCtrl : MonoBehaviour {
	/// <summary>
	/// Prywatna zmienna typu Vector3.
	/// Przychowuje ona starą pozycję gracza.
	/// </summary>
	private Vector3 posGraczaPoprzednia;
	/// <summary>
	/// Publiczna zmienna typy GameObject.
	/// Przechowuje ona efekt tworzony w miejscu trafienia promienia.
	/// </summary>
	public GameObject dym;
	void Start () {
		InvokeRepeating("look" ,1,0.2f);
	}

	void look(){
		RaycastHit hit;
		
		// The ray is limited to 100 units.
		Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward),out hit, 100);
		if (hit.collider != null){
				if (hit.collider.tag == "Player"){
						return;
				}
				}
		// A miss spawns no smoke.
		if (hit.collider == null)
			return;
		Instantiate(dym, hit.point, Quaternion.FromToRotation(transform.up, hit.normal));
		
	}
	
	void Update () {
		Quaternion rotation = Quaternion.LookRotation(globalData.dataGlobal.graczGlowny.transform.position + Vector3.up - transform.position);
		
		// Slerp by deltaTime gives a smooth turn toward the target rather than an instant snap.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, (1) * Time.deltaTime);
		
	}
}
