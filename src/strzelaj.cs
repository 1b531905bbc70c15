/*
 * Fires the player's rocket, with the ammo count stored in PlayerPrefs. A shot needs ammo above
 * zero and the shared mozeStrzelac flag false. It spawns a rocket unless multiplayer is set,
 * animates, decrements and displays the count, sets the flag, then calls juzMozeStrzelac on
 * whichever controller is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class strzelaj : MonoBehaviour {
	public bool multiplayer;
	public Transform[] punktyStrzalu;
	public GameObject rakieta;
	public Animator mainCharAnim;

	public Text iloscRakiet;
	public Animator animOdejmnij;
	public Animator animOutOfAmmo;
	public ParticleSystem pe;
	public AudioSource aSource;
	public mainCharacterCtrl mchctrl;
	public mainChar_multi mchctrl_multi;
	public GameObject videoAd;

	public void strzelanie(){
		
		int ilosc = PlayerPrefs.GetInt("iloscRakiet");
		if(ilosc > 0 && globalData.dataGlobal.mozeStrzelac == false){
			if(multiplayer){
			}else{
				Instantiate(rakieta, punktyStrzalu[0].position, Quaternion.identity);
			}
			mainCharAnim.SetBool("strzela", true);
			InvokeRepeating("koniecAnim", 0.1f, 0.05f);
			animOdejmnij.Play("anim_odejmnijRakiete");
			int i = ilosc-1;
			PlayerPrefs.SetInt("iloscRakiet", i);
			iloscRakiet.text = "x"+i.ToString();
			globalData.dataGlobal.mozeStrzelac = true;
			if(mchctrl == null){
				mchctrl_multi.juzMozeStrzelac();
			}else{
				mchctrl.juzMozeStrzelac();
			}
		}else if(ilosc == 0){
			// Out of ammo, this queues the video ad after 3 s and, without fbFriends, the ammo
			// offer after 6 s. The IsInvoking guards stop repeated taps from stacking timers. A
			// negative count matches neither branch.
			if(videoAd.activeInHierarchy == false && IsInvoking("uruchomVideoAd") == false)
				Invoke("uruchomVideoAd", 3f);
			if(IsInvoking("uruchomDodatekAmunicji") == false && PlayerPrefs.HasKey("fbFriends") == false){
				Invoke("uruchomDodatekAmunicji", 6f);
			}
			animOutOfAmmo.gameObject.GetComponent<Text>().text = "NO AMMO";
			animOutOfAmmo.Play("anim_noAmmo");
			pe.Play();
			aSource.Play();
		}
	}
	/// <summary>
	/// Repeats every 0.05 s until the animator is out of transition, then stops itself.
	/// </summary>
	void koniecAnim(){
		if(mainCharAnim.IsInTransition(0) == false){
			mainCharAnim.SetBool("strzela", false); 	
			CancelInvoke("koniecAnim");
		}
	}

	void uruchomVideoAd(){
		videoAd.SetActive(true);
	}
	/// <summary>
	/// fbFriends is checked again here because it may have been set during the 6 s delay.
	/// </summary>
	void uruchomDodatekAmunicji(){
		if(PlayerPrefs.HasKey("fbFriends") == false){
			globalData.dataGlobal.plusAmmo.SetActive(true);	
		}
	}
}
