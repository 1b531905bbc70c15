/*
 * Drives the pause and quit dialogs by sliding panels on or off screen and setting Time.timeScale.
 * Escape freezes time and shows dialog g. wroc hides it and resumes time, except during the
 * tutorial. wylacz quits, and rate opens the store page.
 */
using UnityEngine;
using UnityEngine.UI;

public class quitdialog : MonoBehaviour {
	public GameObject g;
	public Transform p;
	public GameObject im;
	public Image pauseBg;
	public RectTransform ad;
	int i;

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)){
			if(i == 0){
				Time.timeScale=0;
				g.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 80);
			}
		}
	}

	public void wylacz(){
		Time.timeScale=1;
		Application.Quit ();
	}
	public void wroc(){
		if(!globalData.dataGlobal.inTutorial)
			Time.timeScale=1;
		g.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (10000, 80);
	}
	public void rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.cu.blockcityberserk");
	}
	
	/// <summary>
	/// Toggles on timeScale. At exactly 1 it enlarges p to 500×500, shows the background and image,
	/// moves the ad and freezes time. Any other value, including 0 from the Escape dialog, takes
	/// the shrink-and-resume branch.
	/// </summary>
	public void pause(){
		if(Time.timeScale == 1){
			p.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (251f,-243f);
			pauseBg.enabled = true;
			p.GetComponent<RectTransform> ().sizeDelta = new Vector2 (500, 500);
			im.SetActive (true);
			ad.anchoredPosition = new Vector3 (-170, 0, 0);
			ad.sizeDelta = new Vector2(300,300);
			Time.timeScale=0;
		}else{
			p.GetComponent<RectTransform> ().anchoredPosition = new Vector3 (41.72f, -164, 0);
			pauseBg.enabled = false;
			p.GetComponent<RectTransform> ().sizeDelta = new Vector2 (200, 200);
			im.SetActive (false);
			Time.timeScale=1;
		}
	}
}
