/*
 * Pulls the SmoothFollow2 camera in to distance 3 when something blocks it, and back out to 8
 * otherwise.
 */
using UnityEngine;

public class przybizKamere : MonoBehaviour
{
	SmoothFollow2 sm2;
	public Transform camTarget;

	void Start ()
	{
		sm2 = transform.GetComponent<SmoothFollow2>();
		InvokeRepeating("rayV", 0.3f,0.1f);
	}
	void rayV(){
		RaycastHit backwardsHit;
		Physics.Raycast(camTarget.position, camTarget.TransformDirection(Vector3.back), out backwardsHit, 10f);
		
		RaycastHit upwardsHit;
		Physics.Raycast(transform.position, transform.up, out upwardsHit, 8f);
		
		// A hit from either ray counts as blocked: the ray 10 units behind the target or the ray 8
		// units up from the camera. The check repeats every 0.1 s.
		if(backwardsHit.collider != null || upwardsHit.collider != null){
			sm2.distance = 3;
		}else{
			sm2.distance = 8;
		}
	}
}
