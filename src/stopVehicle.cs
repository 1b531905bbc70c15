/*
 * Holding this button sets vc.stop. After about one second of holding, Update also sets
 * goBackward, and releasing clears both flags and the timer.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;
public class stopVehicle : MonoBehaviour , IPointerDownHandler, IPointerUpHandler{
	public Transform mainCharacter;
	public vehicleController vc;
	float time;

	void Update () {
		if(vc.stop){
			if(time <= 1){
				time = time + Time.deltaTime;
			}else{
				vc.goBackward = true;
			}
		}
	}
	public void OnPointerDown(PointerEventData eventData){
		vc.stop = true;
		time = time + Time.deltaTime;
	}
	public void OnPointerUp(PointerEventData eventData){
		vc.stop = false;
		vc.goBackward = false;
		time = 0;
	}
}
