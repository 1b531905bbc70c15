/*
 * Drives an ambient car between random points from the shared street list. Start, also reachable
 * through uruchom, targets the player's auto_target child, sets a first destination and starts a
 * check every 3–5 s. That check despawns the car beyond 250 units and re-routes it when it is
 * idle.
 */
using UnityEngine;

using UnityEngine.UI;

public class samochod_ctrl : MonoBehaviour {
	public Transform gracz;
	public NavMeshAgent agent;

	Transform body;
	Transform psc;
	int nextPos;
	void Start () {
		gracz = globalData.dataGlobal.graczGlowny.transform.FindChild("auto_target").transform;
		GameObject t = globalData.dataGlobal.p_ulica[Random.Range(0, globalData.dataGlobal.p_ulica.Count)];
		if(agent.isOnNavMesh){
			agent.destination = t.transform.position;
		}
		InvokeRepeating("odlegloscDoGracza", 1f, Random.Range(3f, 5f));
	}

	public void uruchom(){
		Start();
	}

	/// <summary>
	/// A player entering slows the car to 2.5 and hands it to vehicleController. Leaving restores
	/// speed 20. comeInFunc runs on both enter and exit.
	/// </summary>
	void OnTriggerEnter(Collider coll){
		if(coll.tag == "Player"){			
			agent.speed = 2.5f;
			coll.GetComponent<mainCharacterCtrl>().comeInFunc();
			coll.GetComponent<vehicleController>().vehicleToDrive = gameObject;
		}
	}

	void OnTriggerExit(Collider coll){
		if(coll.tag == "Player"){
			agent.speed = 20;
			coll.GetComponent<mainCharacterCtrl>().comeInFunc();
		}
	}

	void odlegloscDoGracza(){
		if(Vector3.Distance(gracz.transform.position,transform.position) > 250){
			globalData.dataGlobal.auta.Remove(transform.gameObject);
			Destroy(transform.gameObject);
			globalData.dataGlobal.liczbaAut--;

		}else{	
			// Having no path or zero speed counts as arrived or stuck, so a new random street
			// point is chosen.
			if(agent.hasPath == false || agent.velocity.sqrMagnitude == 0){
				GameObject t = globalData.dataGlobal.p_ulica[Random.Range(0, globalData.dataGlobal.p_ulica.Count)];
				if(agent.isOnNavMesh){
					agent.destination = t.transform.position;
				}
			}
		}
	}
}
