/*
 * Drains a shared satisfaction level from 1 to empty over about 30 seconds and scales a bar's x to
 * match.
 */
using UnityEngine;

public class poziomZadowolenia : MonoBehaviour {
	public RectTransform rt;
	void Start () {
		globalData.dataGlobal.poziomZadowolenia = 1;
	}
	void Update () {
		if(globalData.dataGlobal.poziomZadowolenia >= 0f){
			globalData.dataGlobal.poziomZadowolenia -= Time.deltaTime/30;
			rt.localScale = new Vector3(globalData.dataGlobal.poziomZadowolenia,1,1);
		}
	}
}
