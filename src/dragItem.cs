/*
 * Lets a UI item be dragged between slots while keeping its stack count in PlayerPrefs under the
 * object's tag. On drag start it records its position and parent and stops blocking raycasts, so
 * the slot under the pointer receives the drop. It also moves to the root so it draws on top, and
 * the static itemBeingDragged lets dropItem see the carried item. A drop handler may reparent the
 * item before the drag ends, and OnEndDrag then centers it or restores it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI; 

public class dragItem : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler{

	public static GameObject itemBeingDragged;
	Vector3 startPosition;
	Transform startParent;
	[HideInInspector]
	public bool craftMode;
	public int countOfItem;

	void Start ( ){
		if (!(craftMode) && PlayerPrefs.HasKey(transform.tag)){
			countOfItem = PlayerPrefs.GetInt(transform.tag);
			if (countOfItem > 1){
				transform.GetChild(0).gameObject.SetActive(true);
				transform.GetChild (0).GetChild(0).GetComponent<Text>().text = countOfItem.ToString();
			}
		}
	}


	#region IBeginDragHandler implementation

	public void OnBeginDrag (PointerEventData eventData)
	{
		itemBeingDragged = gameObject;
		startPosition = transform.position;
		startParent = transform.parent;
		GetComponent<CanvasGroup>().blocksRaycasts  = false;
		transform.SetParent(transform.root);
		transform.SetAsLastSibling();

	}
	#endregion



	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{
		transform.position = Input.mousePosition;
	}
	#endregion

	#region IEndDragHandler implementation
	public void OnEndDrag (PointerEventData eventData)
	{
		itemBeingDragged = null;
		GetComponent<CanvasGroup>().blocksRaycasts  = true;
	
	
		// A changed parent means a drop target took the item, so it centers there. A parent named
		// "Canvas" means it is still on the root, so it returns to its old slot's origin.
		if (transform.parent != startParent){
			if (transform.parent.name == "Canvas"){
				transform.SetParent(startParent);
			}
			transform.localPosition = Vector3.zero;
		}else{
			transform.position = startPosition;

			
			if (transform.parent.name == "Canvas"){
				transform.SetParent(startParent);
			}
		}

		// A missing key reads as 0, and the count badge shows only for counts of 2 or more.
		countOfItem = PlayerPrefs.GetInt(transform.tag);
		if (countOfItem < 2){
			transform.GetChild(0).gameObject.SetActive(false);
		}

	}
	#endregion

	public void activateCount(){
		if (PlayerPrefs.HasKey(transform.tag)){
					countOfItem = PlayerPrefs.GetInt(transform.tag);
				}
				countOfItem ++;
				PlayerPrefs.SetInt(transform.tag, countOfItem);

				
				transform.GetChild(0).GetChild(0).GetComponent<Text>().text = countOfItem.ToString();
				transform.GetChild(0).gameObject.SetActive(true);

	}
	public void subtractValue(){
		countOfItem = PlayerPrefs.GetInt(transform.tag);
		// A stored 1 becomes 0 and stays; only a call that finds 0 deletes the key.
		if (countOfItem == 0){
			PlayerPrefs.DeleteKey(transform.tag);
			
			transform.GetChild(0).gameObject.SetActive(false);
			
		}else{
			countOfItem --;
			PlayerPrefs.SetInt(transform.tag, countOfItem);
			
			transform.GetChild(0).GetChild(0).GetComponent<Text>().text = countOfItem.ToString();
		}
	}
}
