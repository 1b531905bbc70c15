/*
 * An enemy with 100 health and an animation speed picked between 0.9 and 1.3. While hitten is set,
 * it faces mainCharacter every frame. Dying plays its animation, then after 1 s plays the "die"
 * particles with "body" hidden, and after 3 s more it destroys itself.
 */
using UnityEngine;

public class enemy : MonoBehaviour {
	private Animator anim;
	public Transform mainCharacter;
	private float health;
	public bool  hitten;
	void Start () {
		health = 100;
		anim = transform.GetComponent<Animator>();
		float randomSpeed = Random.Range (0.9f,1.3f);
		anim.speed = randomSpeed;
	}
	
	
	void Update () {
		if (hitten){
			transform.LookAt (mainCharacter);
		}
		
		
	}
	
	void playAnim(){
		anim.Play("prepareToHit_black_enemy");
	}
	public void timeForHit(){
		
		Invoke ("contrAttack",0.5f);

	}
	void contrAttack(){
		
		anim.SetBool("block",false);
		
	}
	
	public void healthSubtract(){
		// Each call takes 20 while health stays positive: five calls reach 0 and the sixth starts
		// dying.
		if (health <= 0){
			hitten = false;
			
			DestroyObject(transform.GetComponent<BoxCollider>());
			anim.Play("die_black_enemy");
			Invoke ("enableParticleDie",1f);
		}else{
			health -= 20;
		}
	}
	
	void enableParticleDie(){
		transform.FindChild("die").GetComponent<ParticleSystem>().Play();
		transform.FindChild("body").gameObject.SetActive(false);
		Invoke("destorySelf", 3f);
	}
	void destorySelf(){
		Destroy(transform.gameObject);
		
	}
}
