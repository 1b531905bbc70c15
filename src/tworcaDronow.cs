/*
 * Registers each child object in the shared auta list at start.
 */
using UnityEngine;

public class tworcaDronow : MonoBehaviour {

	void Start () {
		for (int i = 0; i < transform.childCount; i++) {
			globalData.dataGlobal.auta.Add(transform.GetChild(i).gameObject);
		}
	}
}
