using UnityEngine;


public class tworcaMechow : MonoBehaviour {
	public GameObject mech;

	public void rozpocznijTworzenieMechow(){
		globalData.dataGlobal.tmechow = GetComponent<tworcaMechow>();
		dodajMechaDoPlanszy();
	}
	/// <summary>
	/// Fills up to 10 mechs on free spawn points; with fewer free points than needed this loop
	/// never ends.
	/// </summary>
	public void dodajMechaDoPlanszy(){
		while (globalData.dataGlobal.liczbaMechow < 10) {
			Transform t = transform.GetChild(Random.Range(0,transform.childCount)).transform;
			if(t.childCount > 0)
				continue;
			GameObject r = Instantiate(mech, t.position, mech.transform.localRotation) as GameObject;
			r.transform.SetParent(t);
			globalData.dataGlobal.liczbaMechow++;
		}
		
	}
	
}
