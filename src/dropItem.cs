/*
 * Handles drops onto an inventory or crafting slot, using dragItem.itemBeingDragged as the carried
 * item and item, this slot's first child, to tell an empty slot from a full one. Each drop
 * rebuilds allMineralTags and allMineralsSlot from the "minerals" slots under the "inventory"
 * object. It takes a slot's own tag when the slot is empty, or its item's tag otherwise. A tag
 * already in that list merges the drop into the existing stack through activateCount and destroys
 * the dragged copy; otherwise the item is moved here. An empty craft slot instead gets a new
 * craftMode copy loaded from Resources and takes one from the source stack.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class dropItem : MonoBehaviour, IDropHandler {
	public List<Transform> allMineralsSlot = new List<Transform>();
	public List<string> allMineralTags = new List<string>();
	public bool craft;
	GameObject proxy;

	#region IDropHandler implementation

	public GameObject item{
		get{ if (transform.childCount > 0){
				return transform.GetChild (0).gameObject;
			}
			return null;
		}
			
	}

	public void OnDrop (PointerEventData eventData)
	{
		allMineralTags = new List<string>();
		allMineralsSlot = new List<Transform>();
		if (item == null){
			Debug.Log(item);
			if (!craft){
				//inwentarz
				Transform bagTransform = GameObject.FindGameObjectWithTag("inventory").transform; 
				
				Transform mineralsTransform = bagTransform.transform.FindChild("left_side").FindChild("minerals");
				for (int i =0; mineralsTransform.transform.childCount > i; i ++){
					Transform eachSlot =  mineralsTransform.transform.GetChild(i);
					if (eachSlot.childCount == 0){
						allMineralsSlot.Add(eachSlot);
						allMineralTags.Add(eachSlot.tag);
					}else{
						allMineralsSlot.Add(eachSlot.GetChild(0));
						allMineralTags.Add(eachSlot.GetChild(0).tag);
					}
				}
				if (allMineralTags.Contains(dragItem.itemBeingDragged.transform.tag)){

					Transform slotWithItem = allMineralsSlot.Find(obiekt => obiekt.tag == dragItem.itemBeingDragged.transform.tag);

					slotWithItem.transform.GetComponent<dragItem>().activateCount();
					Destroy(dragItem.itemBeingDragged);
				}else{
					// An item coming back from a craft slot starts a stack of 1 in PlayerPrefs and
					// leaves craftMode.
					if (dragItem.itemBeingDragged.GetComponent<dragItem>().craftMode ){
						PlayerPrefs.SetInt(dragItem.itemBeingDragged.transform.tag, 1);
						dragItem.itemBeingDragged.GetComponent<dragItem>().craftMode = false;
					}
					dragItem.itemBeingDragged.transform.SetParent(transform);
				}
			}else{
				// GetInt returns 0 for a missing key, so any non-negative count passes.
				if (PlayerPrefs.GetInt(dragItem.itemBeingDragged.transform.tag) >= 0){
					proxy = Instantiate(Resources.Load("inventory/" + dragItem.itemBeingDragged.tag)) as GameObject;
					proxy.GetComponent<dragItem>().craftMode = true;
					proxy.transform.SetParent(transform);
					proxy.transform.localPosition = Vector3.zero;
						
					dragItem.itemBeingDragged.transform.GetComponent<dragItem>().subtractValue();
					// Taking the last one leaves 0, so the key is deleted and the dragged item
					// destroyed. From 3, the count just drops to 2.
					if (PlayerPrefs.GetInt(dragItem.itemBeingDragged.transform.tag) == 0){
						PlayerPrefs.DeleteKey(dragItem.itemBeingDragged.transform.tag);
						Destroy(dragItem.itemBeingDragged.gameObject);
					}
				}
			}

		}else{
			 if (transform.childCount > 0){
				// A filled slot reacts only to an item with the same tag as its own child.
				if (transform.GetChild(0).tag == dragItem.itemBeingDragged.tag){
					Transform bagTransform = GameObject.FindGameObjectWithTag("inventory").transform;
					
					Transform mineralsTransform = bagTransform.transform.FindChild("left_side").FindChild("minerals");
					for (int i =0; mineralsTransform.transform.childCount > i; i ++){
						Transform eachSlot =  mineralsTransform.transform.GetChild(i);
						if (eachSlot.childCount == 0){
							allMineralsSlot.Add(eachSlot);
							allMineralTags.Add(eachSlot.tag);
						}else{
							allMineralsSlot.Add(eachSlot.GetChild(0));
							allMineralTags.Add(eachSlot.GetChild(0).tag);
						}
					}
					if (allMineralTags.Contains(dragItem.itemBeingDragged.transform.tag)){
						
						Transform slotWithItem = allMineralsSlot.Find(obiekt => obiekt.tag == dragItem.itemBeingDragged.transform.tag);
						
						slotWithItem.transform.GetComponent<dragItem>().activateCount();
						Destroy(dragItem.itemBeingDragged);
					}

					if (!craft){
						dragItem.itemBeingDragged.transform.SetParent(transform);
					}
				}

			}else{
				if (dragItem.itemBeingDragged.GetComponent<dragItem>().craftMode ){
					PlayerPrefs.SetInt(dragItem.itemBeingDragged.transform.tag, 1);
					dragItem.itemBeingDragged.GetComponent<dragItem>().craftMode = false;
				}
				dragItem.itemBeingDragged.transform.SetParent(transform);
			}
		}
	}



	#endregion
}
