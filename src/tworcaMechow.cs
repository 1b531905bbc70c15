using UnityEngine;


public class tworcaMechow : MonoBehaviour {
	public GameObject mech;

	public void rozpocznijTworzenieMechow(){
		globalData.dataGlobal.tmechow = GetComponent<tworcaMechow>();
		dodajMechaDoPlanszy();
	}
	/// <summary>
	/// Fills up to 10 mechs on free spawn points; it stops when no point is left free.
	/// </summary>
	public void dodajMechaDoPlanszy(){
		while (globalData.dataGlobal.liczbaMechow < 10) {
			bool wolnyPunkt = false;
			foreach (Transform p in transform)
				if(p.childCount == 0)
					wolnyPunkt = true;
			if(!wolnyPunkt)
				break;
			Transform t = transform.GetChild(Random.Range(0,transform.childCount)).transform;
			if(t.childCount > 0)
				continue;
			GameObject r = Instantiate(mech, t.position, mech.transform.localRotation) as GameObject;
			r.transform.SetParent(t);
			globalData.dataGlobal.liczbaMechow++;
		}
		
	}
	
}
