/*
 * When a collider tagged "rakieta" enters, swaps whole for pieces and hands allPieces to
 * globalData.dataGlobal.fabryki.
 */
using UnityEngine;
using System.Collections.Generic;

public class factory_ctrl : MonoBehaviour {

	public GameObject pieces;
	public GameObject whole;
	public List<GameObject> allPieces;
	private bool startDestroy;
	void OnTriggerEnter(Collider coll){
		if (coll.tag == "rakieta"){
			whole.SetActive(false);
			pieces.SetActive(true);
			globalData.dataGlobal.fabryki = allPieces;
		}
	}
}
