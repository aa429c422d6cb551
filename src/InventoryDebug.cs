/*
 * When debug is set, unlocks and takes every listed item once. This runs in LateUpdate, so each
 * active item's Start has already found the player inventory.
 */
using UnityEngine;

public class InventoryDebug : MonoBehaviour 
{
	public bool debug;
	
	public InventoryItem[] inventoryItems;
	private bool inventoryFilled;
	
	void Start()
	{	
	}
	
	void LateUpdate ()
	{
		if(debug && !inventoryFilled)
		{
			foreach(InventoryItem inventoryItem in inventoryItems)
			{
				if(inventoryItem != null)
				{
					inventoryItem.locked = false;
					inventoryItem.TakeInventoryItem(); 
				}
			}
			
			inventoryFilled = true;
		}
	}
}
