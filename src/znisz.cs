/*
 * Destroys its object after czasDoZniszczenia seconds, 6 by default, or after 0.5 s when the
 * object is named punkty(Clone).
 */
using UnityEngine;

public class znisz : MonoBehaviour {
	public float czasDoZniszczenia=6;
	void Start () {
		if(transform.name == "punkty(Clone)"){Invoke("zniszObj",0.5f);return;}
		Invoke("zniszObj",czasDoZniszczenia);	
	}
	
	void zniszObj(){
		Destroy(transform.gameObject);
	}
	
}
