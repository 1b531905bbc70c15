/*
 * Walks a civilian forward at a random speed of 3 to 7 units per second and turns it around when a
 * ray 10 units ahead hits anything. Once it is over 150 units from the main player and off-screen,
 * it is destroyed and the shared civilian count goes down by one.
 */
using UnityEngine;

public class cywil_ctrl : MonoBehaviour {
		
	public Transform[] target;
	private NavMeshAgent agent;
	private Transform psc;
	public SkinnedMeshRenderer smr;
	
	private float r;

	void Start () {
		r = Random.Range(3.0f, 7.0f);
		InvokeRepeating("odlegloscDoGracza", 1, Random.Range(1.0f, 1.0f));
	}
	
	void Update () {
		float step = r * Time.deltaTime;

		transform.Translate(Vector3.forward * step);
	}

	void odlegloscDoGracza () {
		RaycastHit hit;

		Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 10);

		if(hit.collider != null) {
			transform.RotateAround(transform.position, Vector3.up, 180);
		}

		if(Vector3.Distance(globalData.dataGlobal.graczGlowny.transform.position, transform.position) > 150f) {
			if(!smr.isVisible) {
				Destroy(gameObject);
				globalData.dataGlobal.liczbaCywili --;
			}
		}
	}
}
