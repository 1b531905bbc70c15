using UnityEngine;

/// <summary>
/// Przyciski itemow: jetpack, hak i robot.
/// </summary>
public class ibotonCtrl : MonoBehaviour {
	public mainCharacterCtrl mCh;
	public GameObject robotGracza;
	public GameObject[] przyciskiPieszo;

	/// <summary>
	/// Wlacza lub wylacza lot; wlaczenie zabiera jeden jetpack, tylko gdy jakis zostal.
	/// </summary>
	public void jetpack () {
		if (globalData.dataGlobal.jetpack) {
			globalData.dataGlobal.jetpack = false;
			globalData.dataGlobal.jetpackFuel = false;
		} else {
			int ilosc = PlayerPrefs.GetInt("iloscJetpack");
			if (ilosc > 0) {
				globalData.dataGlobal.jetpack = true;
				globalData.dataGlobal.jetpackFuel = true;
				mCh.dodajIzapiszItemUI("jetpack", ilosc - 1);
			}
		}
	}

	/// <summary>
	/// Przyciski chodzenia sa widoczne tylko poza pojazdem.
	/// </summary>
	public void sprawdzKomendy () {
		foreach (GameObject przycisk in przyciskiPieszo) {
			przycisk.SetActive(!globalData.dataGlobal.naMaszynie);
		}
	}

	/// <summary>
	/// Wystrzeliwuje hak w cel celownika; reszte robi FixedUpdate gracza.
	/// </summary>
	public void hak () {
		if (PlayerPrefs.GetInt("iloscHak") > 0 && !globalData.dataGlobal.uruchomHak) {
			globalData.dataGlobal.hakPosition = globalData.dataGlobal.cel;
			globalData.dataGlobal.uruchomHak = true;
		}
	}

	/// <summary>
	/// Stawia robota obok gracza i dopisuje go do robotow gracza.
	/// </summary>
	public void robot () {
		int ilosc = PlayerPrefs.GetInt("iloscRobot");
		if (ilosc > 0) {
			Transform gracz = globalData.dataGlobal.graczGlowny.transform;
			GameObject r = Instantiate(robotGracza, gracz.position + gracz.right * 5f, gracz.rotation) as GameObject;
			globalData.dataGlobal.robotyGracza.Add(r);
			globalData.dataGlobal.robotJestWScenie = true;
			globalData.dataGlobal.iloscRobotow++;
			mCh.dodajIzapiszItemUI("robot", ilosc - 1);
		}
	}
}
