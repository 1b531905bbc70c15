using UnityEngine;

public class bronie : MonoBehaviour {

	public Transform wszystkieBronie;

	private int liczbaBroni;
	private int cyfraBroni;

	public void listaBroni() {
		if(wszystkieBronie.gameObject.activeInHierarchy == false) {
			liczbaBroni = wszystkieBronie.childCount;

			wszystkieBronie.gameObject.SetActive(true);
			// Shows one child every 0.04 s so the menu unfolds one item at a time.
			InvokeRepeating("rozwinBronie", 0.04f, 0.04f);
		}
		else {
			// Folds with the same index, hiding children from 0 upward, then hides the whole
			// container; an unfolding still running is stopped first.
			CancelInvoke();
			cyfraBroni = 0;
			InvokeRepeating("zwinBronie", 0.05f, 0.05f);
		}
	}

	void rozwinBronie(){
		if(cyfraBroni < liczbaBroni){
			wszystkieBronie.GetChild(cyfraBroni).gameObject.SetActive(true);
			cyfraBroni ++;
		}
		else{
			// Resets the index before CancelInvoke so the folding pass starts again from child 0.
			cyfraBroni = 0;
	        CancelInvoke();
		}
		Debug.Log (cyfraBroni);
	}

	void zwinBronie() {
		if(cyfraBroni < liczbaBroni) {
			wszystkieBronie.GetChild(cyfraBroni).gameObject.SetActive(false);
			cyfraBroni++;
		}
		else {
			cyfraBroni = 0;
			CancelInvoke();
			wszystkieBronie.gameObject.SetActive(false);
		}
	}
}
