/*
 * Marks an object as a collectable that, unless locked, registers itself once with the player's
 * inventory and opens the drawer on success.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour 
{
	public string itemName;
	public string itemInfo;
	
	public float inventoryScale = 1;
	public Vector3 inventoryAngles;
	
	public bool locked;
	public bool inPlayerInventory;
	
	public bool isInfo;
	public bool infoRotate = true;

	private PlayerInventory playerInventory;
	
	void Start () 
	{
		GameObject playerObject = GameObject.FindWithTag("Player");
		playerInventory = playerObject.transform.GetComponent<PlayerInventory>();
	}
	
	void Update () 
	{
	
	}
	
	public void TakeInventoryItem ()
	{
		if(locked)
		{
			return;
		}
		
		if(!inPlayerInventory)
		{
			// AddInventoryItem returns false when all three slots are full; the item then stays
			// out of the inventory and can be taken again later.
			if(playerInventory.AddInventoryItem(this))
			{
				playerInventory.InventoryOpen();
				inPlayerInventory = true;
			}
		}
	}
}
