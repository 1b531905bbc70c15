/*
 * Fills the nick field with Quest plus a random number 0 to 999; ok stores it under playerName,
 * shows the connection object and destroys the parent 0.15 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class zacznijLaczycMulti : MonoBehaviour {

	public InputField nick;
	public GameObject connection;
	
	void Start () {
		nick.text = "Quest"+Random.Range(0,1000).ToString();
	}
	
	public void ok () {
		
		PlayerPrefs.SetString("playerName",nick.text);
		connection.SetActive(true);
		
		StartCoroutine("zniszcz");
	}
	
	IEnumerator zniszcz () {
		yield return new WaitForSeconds(0.15f);
		Destroy(transform.parent.gameObject);
	}
	
}
