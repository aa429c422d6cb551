/*
 * Models a trading dock. On Start it rolls random prices and stock for corn, coffee and rum. When
 * an object tagged "PlayerTrigger" enters or leaves its trigger collider, it sets the player's
 * atDock flag. It also hands this dock to PlayerInventory and opens or closes the store, but not
 * once the player is dead. Entering or exiting resets triggerCount, which then rises by one every
 * frame.
 */
using UnityEngine;

public class DockController : MonoBehaviour 
{
	
	public const int CORN_MIN_NORMAL = 10;
	public const int CORN_MAX_NORMAL = 20;
	public const int CORN_MIN_VALUABLE = 15;
	public const int CORN_MAX_VALUABLE = 40;
	public const int CORN_MIN_STOCK = 10;
	public const int CORN_MAX_STOCK = 20;
	
	public const int COFFEE_MIN_NORMAL = 50;
	public const int COFFEE_MAX_NORMAL = 100;
	public const int COFFEE_MIN_VALUABLE = 75;
	public const int COFFEE_MAX_VALUABLE = 200;
	public const int COFFEE_MIN_STOCK = 5;
	public const int COFFEE_MAX_STOCK = 15;
	
	public const int RUM_MIN_NORMAL = 200;
	public const int RUM_MAX_NORMAL = 500;
	public const int RUM_MIN_VALUABLE = 350;
	public const int RUM_MAX_VALUABLE = 1000;
	public const int RUM_MIN_STOCK = 4;
	public const int RUM_MAX_STOCK = 10;
	
	public const float VALUABLE_PERCENTAGE = 0.25f;
	
	private const int ACTIVE_TRIGGER_FRAMES = 4;
	
	private PlayerController player;
	private PlayerInventory playerInventory;
	
	private bool atDock;
	private int triggerCount;
	
	public int cornPrice;
	public int coffeePrice;
	public int rumPrice;
	public int cornStock;
	public int coffeeStock;
	public int rumStock;
	
	public bool valuable;
	
	void Start () 
	{
		GameObject playerGameObject = GameObject.FindWithTag("Player");
		player = playerGameObject.transform.GetComponent<PlayerController>();
		playerInventory = playerGameObject.transform.GetComponent<PlayerInventory>();
		SetPrices();
	}
	
	void Update () 
	{
		triggerCount += 1;
	}
	
	void SetPrices()
	{
		// A first roll of 0.25 or less picks the high range. A valuable dock gets a second,
		// independent roll, and anything above 0.25 also picks it. So a valuable dock uses the
		// high range with chance 0.25 + 0.75 × 0.75 = 0.8125, and other docks with chance 0.25.
		if(Random.value <= VALUABLE_PERCENTAGE || (valuable && Random.value > VALUABLE_PERCENTAGE)){
			// The integer overload of Random.Range excludes the maximum, so a valuable corn price
			// lies between 15 and 39.
			cornPrice = Random.Range(CORN_MIN_VALUABLE, CORN_MAX_VALUABLE);
		}else
			cornPrice = Random.Range(CORN_MIN_NORMAL, CORN_MAX_NORMAL);
		
		if(Random.value <= VALUABLE_PERCENTAGE || (valuable && Random.value > VALUABLE_PERCENTAGE)){
			coffeePrice = Random.Range(COFFEE_MIN_VALUABLE, COFFEE_MAX_VALUABLE);
		}else
			coffeePrice = Random.Range(COFFEE_MIN_NORMAL, COFFEE_MAX_NORMAL);
		// Integer division rounds down to a multiple of ten, for example 137 becomes 130.
		coffeePrice = (coffeePrice/10)*10;
		
		if(Random.value <= VALUABLE_PERCENTAGE || (valuable && Random.value > VALUABLE_PERCENTAGE)){
			rumPrice = Random.Range(RUM_MIN_VALUABLE, RUM_MAX_VALUABLE);
		}else
			rumPrice = Random.Range(RUM_MIN_NORMAL, RUM_MAX_NORMAL);
		rumPrice = (rumPrice/10)*10;
		
		// The stock bounds also exclude the maximum: corn stock is 10 to 19, coffee 5 to 14 and
		// rum 4 to 9.
		cornStock = Random.Range(CORN_MIN_STOCK, CORN_MAX_STOCK);
		coffeeStock = Random.Range(COFFEE_MIN_STOCK, COFFEE_MAX_STOCK);
		rumStock = Random.Range(RUM_MIN_STOCK, RUM_MAX_STOCK);
	}
	
	void PlayerAtDock()
	{
		if(!player.alive)
			return;
		
		// The dock is registered before the store call, so the inventory already holds its current
		// dock when StoreOpen runs.
		playerInventory.SetCurrDock(this);
		playerInventory.StoreOpen();
	}
	
	void PlayerLeftDock()
	{
		if(!player.alive)
			return;
		
		playerInventory.SetCurrDock(this);
		playerInventory.StoreClose();
	}
	
	void OnTriggerEnter(Collider other) 
	{		
		if (other.tag == "PlayerTrigger")
		{
			player.atDock = true;
			atDock = true;
			triggerCount = 0;
			PlayerAtDock();
		}
	}
	
	void OnTriggerExit(Collider other) 
	{	
		if (other.tag == "PlayerTrigger")
		{
			player.atDock = false;
			atDock = false;
			triggerCount = 0;
			PlayerLeftDock();
		}
	}
}
