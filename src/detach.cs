/*
 * When enabled, unparents the object and retags it factory, so celownik treats it as a factory.
 */
using UnityEngine;

public class detach : MonoBehaviour {
	
	void OnEnable () {
		gameObject.transform.parent = null;

		gameObject.tag = "factory";
	}
}
