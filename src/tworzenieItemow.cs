/*
 * While fewer than 50 items exist, fills a random empty spawn point with a weighted-random item
 * every 0.1 s.
 */
using UnityEngine;

public class tworzenieItemow : MonoBehaviour {
	public GameObject[] items;
	Transform t;

	void Start () {
		InvokeRepeating("tworzItem", 1f, 0.1f);
	}
	void tworzItem(){
		if(globalData.dataGlobal.liczbaItemow < 50){
			int z = Random.Range(0,transform.childCount);
			t = transform.GetChild(z);
			if(t.childCount > 0)
				return;

			//Poziomy występowanie mineraułów
			int min = Random.Range(0,20);
			// min runs 0–19, so item 0 gets 10 of 20 chances, items 2 and 3 get three each, and
			// items 1 and 4 get two each.
			if(min < 10){
				z = 0;
			}else if(min < 12){
				z = 1;
			}else if(min < 15){
				z = 2;
			}else if(min < 18){
				z = 3;
			}else if(min < 20){
				z = 4;
			}
			GameObject r = Instantiate(items[z], t.position, Quaternion.identity) as GameObject;
			r.transform.parent = t;
			globalData.dataGlobal.liczbaItemow++;
		}	
	}
} 
