/*
 * Receives UI drag events. Begin and end do nothing, and each drag update writes a log line.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class onDragRebuildGrid : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler{
	public void OnBeginDrag(PointerEventData eventdata){

	}
	public void OnDrag(PointerEventData eventdata){
		Debug.Log("works");
	}
	public void OnEndDrag(PointerEventData eventData){

	}
}
