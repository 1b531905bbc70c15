/*
 * Pressing a pointer on this UI element sets vc.drive true, and releasing it sets it false, so
 * driving lasts while pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class gasVehicle : MonoBehaviour  ,IPointerDownHandler, IPointerUpHandler {

	public Transform mainCharacter;
	public vehicleController vc;
	public void OnPointerDown (PointerEventData eventData)
	{
		vc.drive = true;
	}


	#region IPointerUpHandler implementation
	public void OnPointerUp (PointerEventData eventData)
	{
		vc.drive = false;
	}
	#endregion
}
