/*
 * Places a screen-space reticle over the nearest visible target and writes its world position to
 * globalData.dataGlobal.cel for other scripts. Start gathers antenna targets and the pieces of
 * each factory into the shared global lists. From then on, ustawCelownik repeatedly picks a
 * candidate list by the player's height, finds the nearest entry and positions the reticle. When
 * it finds no usable target, it sends the reticle back to the player.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class celownik : MonoBehaviour {

	public Transform mainChar;

	private MeshRenderer mr;

	public Transform wszystkieAnteny;

	private GameObject pos;

	public List<GameObject> auta = new List<GameObject>();
	public List<GameObject> anteny = new List<GameObject>();
	public List<GameObject> fabryki = new List<GameObject>();

	void Start () {
		// The first call comes after 1 second, and later calls repeat every 0.01 seconds.
		InvokeRepeating("ustawCelownik", 1.0f, 0.01f);

		if(wszystkieAnteny != null) {
			for(int i = 0; i < wszystkieAnteny.childCount; i++) {
				// Each antenna target is the first child of a child of wszystkieAnteny. The shared
				// list is reassigned on every add to this same anteny list.
				GameObject singlePart = wszystkieAnteny.transform.GetChild(i).GetChild(0).gameObject;
				anteny.Add(singlePart);
				globalData.dataGlobal.anteny = anteny;
			}
		}

		if(fabryki.Count > 0) {
			for(int i = 0; i < fabryki.Count; i++) {
				factory_ctrl f = fabryki[i].GetComponent<factory_ctrl>();

				foreach(GameObject singlePiece in f.allPieces) {
					globalData.dataGlobal.fabryki.Add(singlePiece);
				}
			}
		}
	}

	/// <summary>
	/// Above a height of 40 the reticle aims at antennas; otherwise the candidates are the shared
	/// cars plus the factory pieces. A mech is used only within 100 units of the main player, with
	/// the reticle raised 5 units and the aim point raised 6 units.
	/// </summary>
	void ustawCelownik() {
		if(mainChar.position.y > 40f) {
			anteny = globalData.dataGlobal.anteny;
			pos = znajdzNajblizszegoPrzeciwnika(anteny);
		}
		else {
			auta = globalData.dataGlobal.auta.Concat(globalData.dataGlobal.fabryki).ToList();
			pos = znajdzNajblizszegoPrzeciwnika(auta);
		}

		if(pos != null && pos.tag != "mech" && pos.tag != "factory") {
			GameObject singlePart = pos.transform.GetChild(0).gameObject;

			mr = singlePart.GetComponent<MeshRenderer>();
		}

		if(pos != null && pos.tag == "factory") {
			mr = pos.GetComponent<MeshRenderer>();
		}

		if(pos != null) {
			if(pos.tag != "mech" || pos.tag == "factory") {
				if(mr.isVisible){
					transform.position = Camera.main.WorldToScreenPoint(pos.transform.position);
					globalData.dataGlobal.cel = pos.transform.position;
				} 
			}
			else if(pos.tag == "mech") {
				SkinnedMeshRenderer mech = pos.GetComponent<SkinnedMeshRenderer>();

				if(mech.isVisible) {
					if(Vector3.Distance(globalData.dataGlobal.graczGlowny.transform.position, pos.transform.position) < 100f) {
						transform.position = Camera.main.WorldToScreenPoint(new Vector3(pos.transform.position.x, pos.transform.position.y + 5f, pos.transform.position.z));
						globalData.dataGlobal.cel = new Vector3(pos.transform.position.x, pos.transform.position.y + 6f, pos.transform.position.z);
					}
					else {
						resetujCelownik();
					}
				}
				else {
					resetujCelownik();
				}
			}
		} 
		else {
			resetujCelownik();
		}
	}

	/// <summary>
	/// Returns the candidate nearest to the auto_target object. Null entries and objects without
	/// children are skipped. Auto and factory objects count only while their renderer is visible,
	/// while any other tag counts whatever its visibility and also resets the reticle when reached.
	/// </summary>
	GameObject znajdzNajblizszegoPrzeciwnika(List<GameObject> p) {
		GameObject best = null;
		float bestDist = float.PositiveInfinity;
		
		Vector3 dist = GameObject.FindGameObjectWithTag("auto_target").transform.position;

		foreach(GameObject go in p) {
			if(go == null)
				continue;

			float curDist = Vector3.Distance(go.transform.position, dist);
				if(go.transform.childCount > 0) {
				if(go.tag == "auto") {
					Transform child = go.transform.GetChild(0);
					
					MeshRenderer m = child.GetComponent<MeshRenderer>();
					
					if(curDist < bestDist && m.isVisible) {
						best = go;
						bestDist = curDist;
					}
				}
				else if(go.tag == "factory") {
					MeshRenderer m = go.GetComponent<MeshRenderer>();

					if(curDist < bestDist && m.isVisible) {
						best = go;
						bestDist = curDist;
					}
				}
				else {
					resetujCelownik();

					if(curDist < bestDist) {
						best = go;
						bestDist = curDist;
					}
				}
			}
		}

		return best;
	}

	void resetujCelownik() {
		transform.position = Camera.main.WorldToScreenPoint(mainChar.transform.position);
		globalData.dataGlobal.cel = mainChar.transform.position;
	}
}
