using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stan gry wspolny dla wszystkich skryptow; scena tworzy go jako pierwszy obiekt.
/// </summary>
public class globalData : MonoBehaviour {
	public static globalData dataGlobal;

	public GameObject graczGlowny;
	public AudioSource graczAudio;
	public AudioClip graczDostal;
	public GameObject videoAd;
	public GameObject plusAmmo;
	public GameObject bronDoWlaczenia;
	public tworcaMechow tmechow;

	public List<GameObject> auta = new List<GameObject>();
	public List<GameObject> anteny = new List<GameObject>();
	public List<GameObject> fabryki = new List<GameObject>();
	public List<GameObject> p_ulica = new List<GameObject>();
	public List<GameObject> p_cywile = new List<GameObject>();
	public List<GameObject> atakujaceMniePostacie = new List<GameObject>();
	public List<GameObject> robotyGracza = new List<GameObject>();

	public int wynik;
	public int liczbaAut;
	public int liczbaCywili;
	public int liczbaItemow;
	public int liczbaMechow;
	public int iloscRobotow;
	public float poziomZadowolenia;
	public string rodzajItemu;
	public Vector3 cel;
	public Vector3 hakPosition;

	public bool koniecGry;
	public bool naMaszynie;
	public bool jetpack;
	public bool jetpackFuel;
	public bool uruchomHak;
	public bool mozeStrzelac;
	public bool atakowanie;
	public bool robotJestWScenie;
	public bool inTutorial;

	void Awake () {
		dataGlobal = this;
		wynik = PlayerPrefs.GetInt("score");
	}

	/// <summary>
	/// Nazwa podniesionego obiektu staje sie rodzajem itemu, bez "(Clone)".
	/// </summary>
	public void ustawRodzajItemu () {
		rodzajItemu = rodzajItemu.Replace("(Clone)", "");
	}

	public void dodajMecha () {
		tmechow.dodajMechaDoPlanszy();
	}

	/// <summary>
	/// Odejmuje obrazenia od zapisanego HP gracza; przy 0 gra konczy sie raz, a HP wraca do 100
	/// na nastepna gre.
	/// </summary>
	public void hpGracza (int obrazenia) {
		if (koniecGry)
			return;
		int hp = PlayerPrefs.GetInt("hpGracza") - obrazenia;
		if (hp < 0)
			hp = 0;
		mainCharacterCtrl mCh = graczGlowny.GetComponent<mainCharacterCtrl>();
		mCh.hpGracza.text = "HP" + hp.ToString() + "/100";
		mCh.hpGraczaImg.fillAmount = (float)hp / 100;
		graczAudio.PlayOneShot(graczDostal, 1f);
		if (hp == 0) {
			koniecGry = true;
			hp = 100;
			mCh.resetujScene();
		}
		PlayerPrefs.SetInt("hpGracza", hp);
		PlayerPrefs.Save();
	}
}
