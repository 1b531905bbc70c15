/*
 * Pushes its Rigidbody once in Start with 2500 along a world axis, using the first true entry of
 * direction: forward, back, left or right.
 */
using UnityEngine;

public class forceRB : MonoBehaviour {
	private Rigidbody rb;
	public bool[] direction = new bool[4];
	void Start () {
		rb = transform.GetComponent<Rigidbody>();
		
		if (direction[0]){
			rb.AddForce(Vector3.forward * 2500);
		}else if ( direction[1]){
			rb.AddForce(Vector3.back * 2500);
		}else if ( direction[2]){
			rb.AddForce(Vector3.left * 2500);
		}else if (direction[3]){
			rb.AddForce(Vector3.right * 2500);
		}

	}
		
}
