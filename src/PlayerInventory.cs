/*
 * Manages the player's three item slots, the corn, coffee and rum counts, and a drawer-style
 * inventory and store panel, playing named iTween events and audio clips. Update refreshes slot
 * visibility, counts, dock prices and the drawer caption every frame. Open, close and store calls
 * do nothing until InventoryActive(true) has run. InventoryDisable hides the panel and turns later
 * InventoryActive calls into no-ops. With a dock set through SetCurrDock and the store open, the
 * item buttons sell goods to the dock and the store buttons buy from it; otherwise the item
 * buttons eat goods for energy.
 */
using UnityEngine;
using System.Collections;

public class PlayerInventory : MonoBehaviour 
{
	private const float DEFAULT_MODEL_SCALE = 140;
	
	public Inventory inventoryUI;
	/// <summary>
	/// Copied from inventoryUI in Start. Update and most animations use this copy, while SetPrices
	/// and the hide animations use inventoryUI directly.
	/// </summary>
	private Inventory currInventoryUI;
	
	public AudioSource drawerOpen;
	public AudioSource drawerClose;
	public AudioSource coinSFX;
	public AudioSource eatSFX;
	public AudioSource marketSFX;
	
	public GameObject storeLabels;
	public UILabel drawerLabel;
	
	private PlayerController player;
	private DockController currDock;
	
	private bool inventoryOpen;
	private bool storeOpen;
	/// <summary>
	/// Gates every open, close, toggle and store call; only InventoryActive changes it.
	/// </summary>
	private bool inventoryActive;
	/// <summary>
	/// Once InventoryDisable sets this, nothing clears it.
	/// </summary>
	private bool inventoryDisable;
	
	/// <summary>
	/// Energy added for each item eaten; AddEnergy caps the total at MAX_ENERGY.
	/// </summary>
	public float cornRecharge = 10; 
	public float coffeeRecharge = 20;
	public float rumRecharge = 50; 

	public int maxGoods = 10;
	
	/// <summary>
	/// Slots are filled in order by AddInventoryItem; a null slot is free.
	/// </summary>
	public InventoryItem inventoryItem1{get; set; }
	public InventoryItem inventoryItem2{get; set; }
	public InventoryItem inventoryItem3{get; set; }
	
	public int currCorn {get; set;}
	public int currCoffee {get; set;}
	public int currRum {get; set;}
	
	void Start () 
	{
		currInventoryUI = inventoryUI;
		
		player = transform.GetComponent<PlayerController>();	
		
		currCorn = 5;
		currCoffee = 0;
		currRum = 0;
		
		CloseAll();
	}
	
	void Update () 
	{		
		// Slot 1 is always paired with corn, slot 2 with coffee and slot 3 with rum. Visibility
		// follows the goods count, not whether the slot holds an item.
		UpdateInventoryItemUI(inventoryItem1, currInventoryUI.item1UI, currInventoryUI.itemCount1, currCorn);
		UpdateInventoryItemUI(inventoryItem2, currInventoryUI.item2UI, currInventoryUI.itemCount2, currCoffee);
		UpdateInventoryItemUI(inventoryItem3, currInventoryUI.item3UI, currInventoryUI.itemCount3, currRum);
		
		SetPrices();
		UpdateDrawerLabel();
	}
	
	void UpdateDrawerLabel()
	{
		// The caption is recomputed every frame, so it follows storeOpen without any other call
		// updating it.
		drawerLabel.text = "eats to survive";
		
		if(storeOpen)
		{
		 	drawerLabel.text = "trades goods";
		}
	}
	
 	void SetPrices()
	{
		// Unity's object truth test skips this until a dock is set or after that dock is
		// destroyed; the labels then keep their last values.
		if(currDock)
		{
			inventoryUI.price1.text = currDock.cornPrice.ToString();
			inventoryUI.price2.text = currDock.coffeePrice.ToString();
			inventoryUI.price3.text = currDock.rumPrice.ToString();
			
			inventoryUI.storeCount1.text = currDock.cornStock.ToString();
			inventoryUI.storeCount2.text = currDock.coffeeStock.ToString();
			inventoryUI.storeCount3.text = currDock.rumStock.ToString();
		}
	}
	
	public void SetCurrDock(DockController dock)
	{
		currDock = dock;	
	}
	
	void UpdateInventoryItemUI(InventoryItem inventoryItem, GameObject itemUI, UILabel itemCount, int currCount)
	{
		itemCount.text = currCount.ToString();
		
		// A zero or negative count hides both the item object and the count label's parent. For
		// example, eating the last corn hides slot 1 on the next frame.
		if(currCount <= 0 )
		{
			itemUI.SetActive(false);
			itemCount.gameObject.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			itemUI.SetActive(true);
			itemCount.gameObject.transform.parent.gameObject.SetActive(true);	
		}
	}
	
	public bool AddInventoryItem(InventoryItem inventoryItem)
	{		
		// Unity's implicit bool treats null or destroyed items as empty, and the first empty slot
		// wins. There is no duplicate check here; InventoryItem's inPlayerInventory flag keeps an
		// item from being added twice.
		if(!inventoryItem1)
		{
			inventoryItem1 = inventoryItem;
		}
		else if(!inventoryItem2)
		{
			inventoryItem2 = inventoryItem;
		}
		else if(!inventoryItem3)
		{
			inventoryItem3 = inventoryItem;
		}
		else
		{
			return false;
		}

		return true;
	}
	
	public bool HasItems()
	{
		if(inventoryItem1)
		{
			return true;	
		}
		else if(inventoryItem2)
		{
			return true;
		}
		else if(inventoryItem3)
		{
			return true;
		}
		
		return false;
	}
	
	public void InventoryActive(bool isActive)
	{
		if(inventoryDisable)
		{
			return;
		}
		
		// Acts only on a change, so repeated calls with the same value replay no animation.
		if(isActive != inventoryActive)
		{
			inventoryActive = isActive;
			
			if(inventoryActive)
			{
				iTweenEvent.GetEvent(currInventoryUI.gameObject, "inventory-show").Play();	
				inventoryOpen = false;		
			}
			else
			{
				
				iTweenEvent.GetEvent(inventoryUI.gameObject, "inventory-hide").Play();	
				CloseAll();
				inventoryOpen = false;
			}
		}
	}
	
	public void InventoryOpen()
	{
		if(inventoryActive)
		{

			// While the store is open, opening routes to StoreOpen and replays the store animation
			// instead of the plain drawer.
			if(!storeOpen)
			{
				inventoryOpen = true;

 				iTweenEvent.GetEvent(currInventoryUI.gameObject, "inventory-open").Play();
				drawerOpen.Play();
			}
			else
			{
				StoreOpen();
			}
		}
	}
	
	public void InventoryClose()
	{	
		if(inventoryActive)
		{
			inventoryOpen = false;
			iTweenEvent.GetEvent(currInventoryUI.gameObject, "inventory-close").Play();
			drawerClose.Play();
			CloseAll();
		}
	}
	
	public void StoreOpen()
	{	
		if(inventoryActive)
		{
			storeOpen = true;
			inventoryOpen = true;
			iTweenEvent.GetEvent(storeLabels, "show").Play();
			iTweenEvent.GetEvent(currInventoryUI.gameObject, "store-open").Play();
			drawerOpen.Play();
			// The fade loop rechecks storeOpen at each step, so a later StoreClose stops it and
			// fadeOutMarket takes over.
			StartCoroutine(fadeInMarket());
		}
	}
	
	public void StoreClose()
	{	
		if(inventoryActive)
		{
			storeOpen = false;
			inventoryOpen = false;
			iTweenEvent.GetEvent(storeLabels, "hide").Play();
			iTweenEvent.GetEvent(currInventoryUI.gameObject, "inventory-close").Play();
			drawerClose.Play();	
			StartCoroutine(fadeOutMarket());
		}
	}
	
	/// <summary>
	/// Raises volume by 0.01 about once per frame up to 0.25, about 25 frames from silence; stops
	/// once the store closes.
	/// </summary>
	IEnumerator fadeInMarket()
	{
		while(storeOpen && marketSFX.volume < 0.25f)
		{
			yield return new WaitForSeconds (Time.deltaTime);
			marketSFX.volume += 0.01f;
		}		
	}
	
	/// <summary>
	/// Stops once the store opens again, so it never pulls against fadeInMarket.
	/// </summary>
	IEnumerator fadeOutMarket()
	{
		// Starting from 0.25, this takes about 25 steps to reach silence.
		while(!storeOpen && marketSFX.volume > 0)
		{
			yield return new WaitForSeconds (Time.deltaTime);
			marketSFX.volume -= 0.01f;
		}
	}
	
	public void ToggleInventoryOpen()
	{
		if(inventoryActive)
		{
			// inventoryOpen is also true while the store is open, so toggling then calls
			// InventoryClose, which leaves storeOpen set.
			if(!inventoryOpen)
			{
				InventoryOpen();
			}
			else
			{
				InventoryClose();
			}
		}
	}	
	
	public void InventoryItem1()
	{
		// In the store, this sells one corn for the dock's price, for example price 3 and balance
		// 100 gives 103; otherwise it eats one corn for cornRecharge energy. currDock must be set
		// whenever storeOpen is true.
		if(storeOpen)
		{
			if(currCorn > 0)
			{
				player.balance += currDock.cornPrice;
				currCorn--;
				coinSFX.Play();
			}
		}
		else
		{
			if(currCorn > 0)
			{
				player.AddEnergy(cornRecharge);
				currCorn--;
				eatSFX.Play();
			}
		}
	}
	
	public void InventoryItem2()
	{	
		// Same as InventoryItem1, but for coffee at the dock's coffee price or coffeeRecharge
		// energy.
		if(storeOpen)
		{
			if(currCoffee > 0)
			{
				player.balance += currDock.coffeePrice;
				currCoffee--;
				coinSFX.Play();
			}
		}
		else
		{
			if(currCoffee > 0)
			{
				player.AddEnergy(coffeeRecharge);
				currCoffee--;
				eatSFX.Play();
			}
		}
	}
	
	public void InventoryItem3()
	{
		// Same as InventoryItem1, but for rum at the dock's rum price or rumRecharge energy.
		if(storeOpen)
		{
			if(currRum > 0)
			{
				player.balance += currDock.rumPrice;
				currRum--;
				coinSFX.Play();
			}
		}
		else
		{
			if(currRum > 0)
			{
				player.AddEnergy(rumRecharge);
				currRum--;
				eatSFX.Play();
			}
		}
	}	
	
	public void StoreItem1()
	{
		if(storeOpen)
		{
			// Buys only if the balance covers the price and the dock has stock; for example, a
			// balance of 5 at price 5 buys one corn and leaves 0. The dock's stock drops by one.
			if(player.balance >= currDock.cornPrice && currDock.cornStock > 0)
			{
				player.balance -= currDock.cornPrice;
				currCorn++;
				coinSFX.Play();
				currDock.cornStock--;
			}
		}
	}
	
	public void StoreItem2()
	{		
		if(storeOpen)
		{
			// Same purchase rule as StoreItem1, applied to coffee.
			if(player.balance >= currDock.coffeePrice && currDock.coffeeStock > 0)
			{
				player.balance -= currDock.coffeePrice;
				currCoffee++;
				coinSFX.Play();
				currDock.coffeeStock--;
			}
		}
	}

	public void StoreItem3()
	{	
		if(storeOpen)
		{
			// Same purchase rule as StoreItem1, applied to rum.
			if(player.balance >= currDock.rumPrice && currDock.rumStock > 0)
			{
				player.balance -= currDock.rumPrice;
				currRum++;
				coinSFX.Play();
				currDock.rumStock--;
			}
		}
	}

	public void InventoryDisable()
	{	
		// Setting the latch blocks any later InventoryActive call from showing the panel;
		// inventoryActive itself keeps its value.
		inventoryDisable = true;
		iTweenEvent.GetEvent(inventoryUI.gameObject, "inventory-hide").Play();	
		CloseAll();
		inventoryOpen = false;
	}
	
	public void DrawerCloseAll()
	{
		
	}
	
	public void CloseAll()
	{	
		
	}
	
	/// <summary>
	/// Forwards to PlayerController.ItemUse and reports success on every call.
	/// </summary>
	public bool ItemUse()
	{
		player.ItemUse();
		return true;
	}
	
	public void ItemView()
	{
		CloseAll();
	}
	
	public void RemoveInventoryItem(InventoryItem iventoryItem)
	{
		// Checks each slot separately, so the item is cleared from every slot that holds it before
		// the drawer closes, and the close only happens if the inventory is active.
		if(inventoryItem1 == iventoryItem)
		{
			inventoryItem1 = null;
		}
		
		if(inventoryItem2 == iventoryItem)
		{
			inventoryItem2 = null;
		}
		
		if(inventoryItem3 == iventoryItem)
		{
			inventoryItem3 = null;
		}
		
		CloseAll();
		InventoryClose();
	}
}
