/*
 * Opens a fixed store web page through the platform's URL handler.
 */
using UnityEngine;

public class www : MonoBehaviour {
	public void open () {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=talvavik");
	}
}
