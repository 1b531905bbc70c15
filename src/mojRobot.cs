/*
 * Moves a companion robot with a NavMeshAgent. While the shared attack flag is off, it follows the
 * main player. While the flag is on, it chases one character from the attackers list and, once
 * stopped, fires rockets on a repeating timer. Animator bools track running and shooting. Losing
 * all health removes it from the shared robot bookkeeping.
 */
using UnityEngine;
using System.Collections;

public class mojRobot : MonoBehaviour {
	public int mojeZdrowie = 100;
	public NavMeshAgent nma;
	public Animator mojAnim;
	public Transform pktWystrzalu;
	public GameObject rakieta;
	public GameObject wrak;
	private int przeciwnik;
	private bool przeciwnikInt;


	void Update () {
		// The running animation follows whether the agent still has distance to cover. During
		// attacks the stopping distance widens to 30, so the robot halts at range.
		if (nma.remainingDistance > nma.stoppingDistance) {
			if(mojAnim.GetBool("robot_biegnie") == false){
				mojAnim.SetBool("robot_biegnie", true);
			}
			if(globalData.dataGlobal.atakowanie){
				nma.stoppingDistance = 30;
			}else{
				// Shooting is turned off and the fire timer cancelled only in this still-moving
				// branch, so it runs as the robot heads back to the player.
				nma.stoppingDistance = 10;
				mojAnim.SetBool("robot_strzela", false);
				this.CancelInvoke("zacznijAtakowacPrzeciwnika");
			}
		}else{
			if(mojAnim.GetBool("robot_biegnie") == true){
				mojAnim.SetBool("robot_biegnie", false);
			}
		}

		// jeżeli nikt nie zaatakowal wroc do gracza
		if(globalData.dataGlobal.atakowanie == false){
			nma.SetDestination(globalData.dataGlobal.graczGlowny.transform.position);
			if(przeciwnikInt){
				przeciwnikInt = false;
			}
		}

		if(globalData.dataGlobal.atakowanie){
			if(przeciwnikInt == false){
				// Picks a target index once per attack phase; the flag resets only when attacking
				// stops, so an index past the shrunk list falls back to the first attacker.
				przeciwnik = Random.Range(0, globalData.dataGlobal.atakujaceMniePostacie.Count);
				przeciwnikInt = !przeciwnikInt;
			}
			if(globalData.dataGlobal.atakujaceMniePostacie.Count > 0){
				if(przeciwnik < globalData.dataGlobal.atakujaceMniePostacie.Count){
					nma.SetDestination(globalData.dataGlobal.atakujaceMniePostacie[przeciwnik].transform.position);
				}else{
					nma.SetDestination(globalData.dataGlobal.atakujaceMniePostacie[0].transform.position);
				}
			}
			// Zero velocity means the agent has arrived. The IsInvoking guard keeps a single fire
			// timer, and its 2–3 s interval is drawn once, when the timer starts.
			if(nma.velocity == Vector3.zero){
				if(IsInvoking("zacznijAtakowacPrzeciwnika") == false)
					this.InvokeRepeating("zacznijAtakowacPrzeciwnika", 1f, Random.Range(2f, 3f));
			}	
		}
	}

	public IEnumerator wlaczChodzenieRobota(){
		yield return new WaitForSeconds(0.5f);
		nma.enabled = true;
	} 

	private void zacznijAtakowacPrzeciwnika(){
		nma.updateRotation = true;
		mojAnim.SetBool("robot_strzela", true);
		GameObject ro = Instantiate(rakieta, pktWystrzalu.position, Quaternion.identity) as GameObject;
		ro.transform.rotation = pktWystrzalu.rotation;
		Invoke("flipShoot", 0.5f);
	}
	private void flipShoot(){
		mojAnim.SetBool("robot_strzela", false);
	}

	public void odejmnijZdrowie(){
		// Integer Random.Range excludes the upper bound, so each hit removes 10 to 29. From 100
		// health that means 4 to 10 hits.
		mojeZdrowie = mojeZdrowie - Random.Range(10, 30);	
		if(mojeZdrowie <= 0){
			Instantiate(wrak, new Vector3(this.transform.position.x,this.transform.position.y + 5f,this.transform.position.z ), Quaternion.identity);
			globalData.dataGlobal.robotyGracza.Remove(this.gameObject);
			if(globalData.dataGlobal.robotyGracza.Count == 0){
				globalData.dataGlobal.robotJestWScenie = false;
			}
			globalData.dataGlobal.iloscRobotow--;
			Destroy(this.gameObject);
		}	
	}

	
}
