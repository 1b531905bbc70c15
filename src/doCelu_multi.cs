/*
 * Carries the same fields and scoring routine as doCelu, while Start, OnCollisionEnter and zniszcz
 * have empty bodies. dodajWynik plays a sound through bHUD and places a randomly chosen image from
 * bHUD.punktacjaImgs on the "canvas" object, at the screen point of globalData.dataGlobal.cel. It
 * then raises wynik and poziomZadowolenia, refreshes the "wynik" Text, and strips this object's
 * Rigidbody and MeshRenderer.
 */
using UnityEngine;
using UnityEngine.UI ;
public class doCelu_multi : MonoBehaviour {
	
	private Vector3 pos;

	private builderHUD bHUD;
	private GameObject punkty;
	private Text wynik;
	private Transform wrak;
	public GameObject punktyImg;
	public bool isRobot;
	
	void Start () {
	}
	
	void OnCollisionEnter(Collision coll){
	}
	
	void zniszcz(){
	}
	
	void zmienKolorTekstu(){
		print ("cc");
		wynik.color = Color.yellow;
	}
	
	void dodajWynik(Collision coll){
		StartCoroutine(bHUD.audioManager("peopleScream",0));
		punkty = Instantiate(punktyImg,Vector3.zero, Quaternion.identity) as GameObject;
		GameObject getCanvas = GameObject.FindGameObjectWithTag("canvas");
		punkty.transform.SetParent(getCanvas.transform);
		punkty.transform.eulerAngles = new Vector3(0,0, Random.Range(-45f,45f));
		float rotateSpeedImg = Random.Range (1f,2f);
		punkty.transform.localScale = new Vector3(rotateSpeedImg, rotateSpeedImg);
		Image c = punkty.transform.GetComponent<Image>();
		// no ranges from 0 to Length - 1. Index 0 adds 100 and index 8 adds 900, in steps of 100.
		int no = Random.Range(0,bHUD.punktacjaImgs.Length);
		
		c.sprite = bHUD.punktacjaImgs [no];
		
		
		punkty.transform.position = Camera.main.WorldToScreenPoint(globalData.dataGlobal.cel);
		wynik = GameObject.FindGameObjectWithTag("wynik").GetComponent<Text>();
		
		switch (no){
		case 0:
			globalData.dataGlobal.wynik += 100;
			break;
		case 1:
			globalData.dataGlobal.wynik += 200;
			break;
		case 2:
			globalData.dataGlobal.wynik += 300;
			break;
		case 3:
			globalData.dataGlobal.wynik += 400;
			break;
		case 4:
			globalData.dataGlobal.wynik += 500;
			break;
		case 5:
			globalData.dataGlobal.wynik += 600;
			break;
		case 6:
			globalData.dataGlobal.wynik += 700;
			break;
		case 7:
			globalData.dataGlobal.wynik += 800;
			break;
		case 8:
			globalData.dataGlobal.wynik += 900;
			break;
		}
		
		GameObject mainCharacter = GameObject.FindGameObjectWithTag("Player");
		mainCharacterCtrl getMainChar = mainCharacter.GetComponent<mainCharacterCtrl>();
		getMainChar.aktualnijExp();
		
		// The value is clamped at 1, so 0.9 becomes 1.1 and is then set to 1.
		globalData.dataGlobal.poziomZadowolenia += 0.2f;
		if (globalData.dataGlobal.poziomZadowolenia >= 1){
			globalData.dataGlobal.poziomZadowolenia = 1;
		}
		
		wynik.color = Color.red;
		wynik.text = globalData.dataGlobal.wynik.ToString();
		// zmienKolorTekstu, which also prints "cc", turns the label yellow 0.3 s after it turned
		// red.
		Invoke("zmienKolorTekstu",0.3f);
		Invoke("zniszcz",1f);
		DestroyObject(transform.GetComponent<Rigidbody>());
		
		DestroyObject(transform.GetComponent<MeshRenderer>());
		// Only a collider still tagged "auto" has its object destroyed here.
		if (coll.collider.tag == "auto"){
			Destroy(coll.transform.gameObject);
		}
		
		
	}
	
	
}
