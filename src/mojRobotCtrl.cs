/*
 * Plays the assigned sound whenever this object's collider starts a collision.
 */
using UnityEngine;

public class mojRobotCtrl : MonoBehaviour {
	public AudioSource audioS;
	void OnCollisionEnter(Collision coll){
		audioS.Play();
	}
}
