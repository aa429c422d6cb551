using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state (time, input, the scene), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, played on the example's scene 0 as the host plays it.
/// </summary>
public class JobTests
{
	private readonly StringWriter output = new StringWriter();
	private PlayerController player;
	private PlayerInventory inventory;
	
	/// <summary>
	/// Each test starts from a freshly loaded scene 0 after its first frame, with no input held and
	/// the log lines of the stand-ins caught in output.
	/// </summary>
	public JobTests()
	{
		// Xunit builds a new instance for each test, so earlier tests' lines never reach this
		// writer.
		Console.SetOut(output);
		// Input and frame rate are static and would carry over from the last test.
		Input.axes.Clear();
		Application.targetFrameRate = -1;
		Program.Start();
		Loop.Frame();
		player = Get<PlayerController>("Player");
		inventory = Get<PlayerInventory>("Player");
	}
	
	static T Get<T>(string name) where T : Component
	{
		return Program.Find(name).GetComponent<T>();
	}
	
	static string Label(string name)
	{
		return Get<UILabel>(name).text;
	}
	
	static void Hold(string axis, float value, float seconds)
	{
		// Clears every axis, so Hold can't keep a second axis held.
		Input.axes[axis] = value;
		Program.Run(seconds);
		Input.axes.Clear();
	}
	
	static void Trigger(string message, string name)
	{
		// Every behaviour on the named object gets the PlayerTrigger collider; the frame then lets
		// Update react.
		Program.Find(name).SendMessage(message, Get<Collider>("PlayerTrigger"));
		Loop.Frame();
	}
	
	/// <summary>
	/// Sails long enough for the intro to make the inventory active, then enters the dock.
	/// </summary>
	static DockController OpenStore(string name)
	{
		Hold("Vertical", 1, 0.1f);
		Trigger("OnTriggerEnter", name);
		return Get<DockController>(name);
	}
	
	int Logged(string line)
	{
		// Counts whole lines only, allowing a Windows carriage return, so a line that merely
		// contains the text doesn't count; Regex.Escape keeps its characters literal.
		return Regex.Matches(output.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
	}
	
	[Fact]
	public void SailingPushesAlongTheHeadingAndSpendsEnergyOnlyWhilePushing()
	{
		// One frame of reverse: velocity z of -0.5 * 1400 / 30, about -23.3, and 10 / 30 energy
		// spent.
		Input.axes["Vertical"] = -1;
		Loop.Frame();
		Assert.Equal(1f / 30, Time.deltaTime);
		Assert.Equal(-0.5f * 1400 / 30, player.rigidbody.velocity.z, 3);
		Assert.Equal(100 - 10f / 30, player.energy, 3);
		
		Input.axes.Clear();
		// Turning alone spends nothing.
		Hold("Horizontal", 1, 1);
		Assert.Equal(100 - 10f / 30, player.energy, 3);
		Assert.InRange(player.transform.rotation.eulerAngles.y, 30, 180);
		
		Input.axes["Vertical"] = 1;
		Loop.Frame();
		Vector3 push = player.transform.forward * (1400f / 30);
		Assert.Equal(push.x, player.rigidbody.velocity.x, 1);
		Assert.Equal(push.z, player.rigidbody.velocity.z, 1);
	}
	
	[Fact]
	public void RunningOutOfEnergyEndsTheGameAndStopsTheBoatAndTheCalendar()
	{
		// At 10 per second, 10.1 s of push empties the 100 energy.
		Hold("Vertical", 1, 10.1f);
		Assert.False(player.alive);
		Assert.Equal(1, Logged("Game Over: show"));
		Assert.Equal(1, Logged("Inventory: inventory-hide"));
		float energy = player.energy;
		string date = Label("Date Label");
		float volume = Get<AudioSource>("Strings").volume;
		
		// Further held input must move nothing: energy, boat and date stay; only the music fades.
		Hold("Vertical", 1, 3);
		Assert.Equal(energy, player.energy);
		Assert.Equal(0, player.rigidbody.velocity.z, 1);
		Assert.Equal(date, Label("Date Label"));
		Assert.True(Get<AudioSource>("Strings").volume < volume);
	}
	
	[Fact]
	public void LighthouseRechargesToTheCapAndTurnsItsBeam()
	{
		LighthouseController lighthouse = Get<LighthouseController>("light1");
		Transform beam = Get<Light2D>("light1 Light2D").transform;
		Hold("Vertical", 1, 3);
		float heading = beam.rotation.eulerAngles.y;
		Loop.Frame();
		Assert.Equal((heading + 0.25f) % 360, beam.rotation.eulerAngles.y, 3);
		
		Trigger("OnTriggerEnter", "light1");
		Assert.Equal(1, Logged("Fog Horn 1 plays"));
		// Energy is about 70 after 3 s of push; roughly fourteen frames in the light lift it to 80
		// with the recharge colour.
		Program.Run(3f / 30);
		Assert.Equal(lighthouse.lightNormal, Get<Light2D>("light1 Light2D").LightColor);
		Program.Run(11f / 30);
		Assert.Equal(80, player.energy, 2);
		Assert.Equal(lighthouse.lightRecharge, Get<Light2D>("light1 Light2D").LightColor);
		heading = beam.rotation.eulerAngles.y;
		// Recharging slows the beam to 0.05 degrees per frame; energy stops at 100.
		Loop.Frame();
		Assert.Equal((heading + 0.05f) % 360, beam.rotation.eulerAngles.y, 3);
		Program.Run(2);
		Assert.Equal(100, player.energy);
		
		Trigger("OnTriggerExit", "light1");
		Assert.False(player.energyRecharging);
		Assert.Equal(lighthouse.lightNormal, Get<Light2D>("light1 Light2D").LightColor);
	}
	
	[Fact]
	public void DocksDrawTheirGoodsAndOpenTheStoreWhileThePlayerIsThere()
	{
		foreach(string name in new string[] { "dock1", "dock2", "dock3" })
		{
			DockController dock = Get<DockController>(name);
			Assert.InRange(dock.cornPrice, 10, 39);
			Assert.InRange(dock.coffeePrice, 50, 190);
			Assert.InRange(dock.rumPrice, 200, 990);
			// Remainders are non-negative, so a zero sum makes both coffee and rum prices
			// multiples of 10.
			Assert.Equal(0, dock.coffeePrice % 10 + dock.rumPrice % 10);
			Assert.InRange(dock.cornStock, 10, 19);
			Assert.InRange(dock.coffeeStock, 5, 14);
			Assert.InRange(dock.rumStock, 4, 9);
		}
		
		DockController dock2 = OpenStore("dock2");
		Assert.Equal("trades goods", Label("Drawer Label"));
		Assert.Equal(dock2.coffeePrice.ToString(), Label("Price 2"));
		Assert.Equal(dock2.rumStock.ToString(), Label("Stock 3"));
		Assert.Equal(1, Logged("Inventory: store-open"));
		Trigger("OnTriggerExit", "dock2");
		Assert.Equal("eats to survive", Label("Drawer Label"));
	}
	
	[Fact]
	public void AValuableDockDrawsHigherPricesMoreOften()
	{
		int normalHigh = 0, valuableHigh = 0;
		// Over 200 fresh scenes the valuable dock3 must draw corn at 20 or more over 40 times more
		// than dock1.
		for(int i = 0; i < 200; i++)
		{
			Program.Start();
			Loop.Frame();
			normalHigh += Get<DockController>("dock1").cornPrice >= 20 ? 1 : 0;
			valuableHigh += Get<DockController>("dock3").cornPrice >= 20 ? 1 : 0;
		}
		Assert.True(valuableHigh > normalHigh + 40);
	}
	
	[Fact]
	public void TradingBuysAtTheDockAndSellsAtItsPrice()
	{
		DockController dock = OpenStore("dock1");
		int stock = dock.cornStock;
		// Buying corn takes its price from the 100 balance and one from stock into the 5 held;
		// selling back restores 100, so both use one price.
		inventory.StoreItem1();
		Assert.Equal(100 - dock.cornPrice, player.balance);
		Assert.Equal(6, inventory.currCorn);
		Assert.Equal(stock - 1, dock.cornStock);
		
		inventory.InventoryItem1();
		Assert.Equal(100, player.balance);
		Assert.Equal(5, inventory.currCorn);
	}
	
	[Fact]
	public void TradesAndMealsThatCannotBeMadeChangeNothing()
	{
		DockController dock = OpenStore("dock1");
		// Too little money for rum, no corn stock and no coffee to sell: each trade must change
		// nothing.
		player.balance = dock.rumPrice - 1;
		inventory.StoreItem3();
		dock.cornStock = 0;
		inventory.StoreItem1();
		inventory.InventoryItem2();
		Assert.Equal(dock.rumPrice - 1, player.balance);
		Assert.Equal(0, dock.cornStock);
		Assert.Equal(5, inventory.currCorn);
		Assert.Equal(0, inventory.currCoffee + inventory.currRum);
		
		Trigger("OnTriggerExit", "dock1");
		float energy = player.energy;
		inventory.InventoryItem3();
		Assert.Equal(energy, player.energy);
		Assert.Equal(0, Logged("Eat plays"));
	}
	
	[Fact]
	public void EatingAddsEnergyUpToTheCap()
	{
		Hold("Vertical", 1, 3);
		// Corn lifts the near 70 energy to 80; rum must stop at 100.
		inventory.InventoryItem1();
		Assert.Equal(80, player.energy, 2);
		Assert.Equal(4, inventory.currCorn);
		
		inventory.currRum = 1;
		inventory.InventoryItem3();
		Assert.Equal(100, player.energy);
		Assert.Equal(0, inventory.currRum);
	}
	
	[Fact]
	public void DrawerOpensAndClosesAndHidesEmptySlots()
	{
		Hold("Vertical", 1, 0.1f);
		inventory.ToggleInventoryOpen();
		Assert.Equal(1, Logged("Inventory: inventory-open"));
		inventory.ToggleInventoryOpen();
		Assert.Equal(1, Logged("Inventory: inventory-close"));
		
		// Slot 1 shows the 5 starting corn; slot 2, with no coffee, is hidden.
		Assert.Equal("5", Label("Count 1"));
		Assert.True(Program.Find("Slot 1").activeSelf);
		Assert.False(Program.Find("Slot 2").activeSelf);
		Assert.False(Program.Find("Count 2 Parent").activeSelf);
	}
	
	[Fact]
	public void AnInactiveOrDisabledInventoryOpensNoStore()
	{
		// Before the first push the inventory is inactive, so a dock must not open the store.
		Trigger("OnTriggerEnter", "dock1");
		Assert.Equal("eats to survive", Label("Drawer Label"));
		Trigger("OnTriggerExit", "dock1");
		
		inventory.InventoryDisable();
		Hold("Vertical", 1, 0.1f);
		Assert.Equal(0, Logged("Inventory: inventory-show"));
		Trigger("OnTriggerEnter", "dock1");
		Assert.Equal("eats to survive", Label("Drawer Label"));
	}
	
	[Fact]
	public void CalendarAgesThePlayerUntilDeathAtForty()
	{
		Assert.Equal("January, 1810", Label("Date Label"));
		// Expectations fit 2.5 s per month: 152.5 s is 61 months, and about 600 s the 240 months
		// from January 1810 to January 1830.
		Program.Run(2.5f);
		Loop.Frame();
		Assert.Equal("February, 1810", Label("Date Label"));
		Program.Run(150);
		Assert.Equal("Age 25", Label("Age Label"));
		Assert.Equal("experianced and respected", Label("Life Expectancy Label"));
		
		Program.Run(450);
		Assert.Equal("dies of old age...", Label("Die Label"));
		Assert.Equal("dead", Label("Life Expectancy Label"));
		Assert.False(player.alive);
		Assert.Equal(1, Logged("Game Over: show"));
		Program.Run(5);
		Assert.Equal("January, 1830", Label("Date Label"));
	}
	
	[Fact]
	public void HudShowsTheEnergyFractionAndTheBalance()
	{
		UISprite energyFill = Get<UISprite>("Energy Fill");
		// 80 of 100 energy after 2 s gives a fill scale of 0.8; negative energy clamps it to 0.
		Hold("Vertical", 1, 2);
		Assert.Equal(0.8f, energyFill.transform.localScale.y, 3);
		Assert.Equal(Color.cyan, energyFill.color);
		Trigger("OnTriggerEnter", "light1");
		Assert.Equal(Color.green, energyFill.color);
		
		player.balance = 250;
		player.energy = -5;
		Loop.Frame();
		Assert.Equal("250", Label("Balance"));
		Assert.Equal("250", Label("Game Over Balance"));
		Assert.Equal(0, energyFill.transform.localScale.y);
	}
	
	[Fact]
	public void IntroShowsTheHudOnceOnTheFirstPushAndFadesTheTitles()
	{
		Program.Run(1);
		Assert.Equal(0, Logged("Energy Fill: show"));
		Assert.Equal(1, Get<UILabel>("Title 0").alpha);
		
		Hold("Vertical", 1, 1);
		Assert.Equal(1, Logged("Inventory: inventory-show"));
		Assert.Equal(1, Logged("Energy Fill: show"));
		Assert.Equal(1, Logged("Balance: show"));
		// Titles fade 0.025 per frame: 30 frames leave 0.25.
		Assert.Equal(1 - 30 * 0.025f, Get<UILabel>("Title 2").alpha, 3);
	}
	
	[Fact]
	public void RetryReloadsAFreshSceneAndTwitterOpensTheAddress()
	{
		player.balance = 0;
		Hold("Vertical", 1, 12);
		GameOver gameOver = Get<GameOver>("Game Over");
		gameOver.Twitter();
		Assert.Equal(1, Logged("OpenURL http://www.twitter.com/ObraRia"));
		
		// Retry only marks the level pending; the next frame loads it, so the lookup then finds a
		// new Player.
		gameOver.Retry();
		Loop.Frame();
		PlayerController fresh = Get<PlayerController>("Player");
		Assert.NotSame(player, fresh);
		Assert.True(fresh.alive);
		Assert.Equal(100, fresh.energy);
		Assert.Equal(100, fresh.balance);
		Assert.Equal("January, 1810", Label("Date Label"));
	}
	
	[Fact]
	public void HintFadesInAfterItsDelayAndOutWhenOff()
	{
		GenericHelper helper = Get<GenericHelper>("Hint");
		UISprite sprite = Get<UISprite>("Hint");
		// Hidden until showTime, then 220/255 alpha; off, it loses 0.02 per frame down to 0.
		helper.HelperOn();
		Program.Run(helper.showTime - 0.1f);
		Assert.Equal(0, sprite.alpha);
		Program.Run(3);
		Assert.Equal(220f / 255, sprite.alpha);
		
		helper.HelperOff();
		Loop.Frame();
		Assert.Equal(220f / 255 - 0.02f, sprite.alpha, 4);
		Program.Run(2);
		Assert.Equal(0, sprite.alpha);
		
		helper.HelperShow();
		helper.HelperShow();
		helper.HelperHide();
		helper.HelperHide();
		Assert.Equal(1, Logged("Hint: show"));
		Assert.Equal(1, Logged("Hint: hide"));
	}
	
	[Fact]
	public void ItemsAreTakenIntoTheFirstFreeSlotDroppedAndUsed()
	{
		Hold("Vertical", 1, 0.1f);
		InventoryItem item = Get<InventoryItem>("item2");
		item.TakeInventoryItem();
		Assert.Same(item, inventory.inventoryItem1);
		Assert.Equal(1, Logged("Inventory: inventory-open"));
		
		inventory.RemoveInventoryItem(item);
		Assert.Null(inventory.inventoryItem1);
		inventory.ItemUse();
		Assert.Equal(1, Logged("USE ITEM"));
	}
	
	[Fact]
	public void LockedHeldAndFourthItemsAreRefusedAndDropClearsEverySlot()
	{
		InventoryItem[] items = new InventoryItem[4];
		for(int i = 0; i < 4; i++)
			items[i] = Get<InventoryItem>("item" + (i + 1));
		// item4 starts locked; taking item1 twice must not take a second slot.
		items[3].TakeInventoryItem();
		items[0].TakeInventoryItem();
		items[0].TakeInventoryItem();
		Assert.Same(items[0], inventory.inventoryItem1);
		Assert.Null(inventory.inventoryItem2);
		
		items[1].TakeInventoryItem();
		items[2].TakeInventoryItem();
		// With three slots full, even an unlocked item is refused.
		items[3].locked = false;
		items[3].TakeInventoryItem();
		Assert.False(items[3].inPlayerInventory);
		Assert.Same(items[2], inventory.inventoryItem3);
		
		// Re-adding item1 fills the slot item2 freed, so removing it must clear both slots.
		inventory.RemoveInventoryItem(items[1]);
		inventory.AddInventoryItem(items[0]);
		inventory.RemoveInventoryItem(items[0]);
		Assert.Null(inventory.inventoryItem1);
		Assert.Null(inventory.inventoryItem2);
	}
	
	[Fact]
	public void InventoryDebugGivesItsItemsOnce()
	{
		// The flag is set only around Program.Start; a dropped debug item must not return on later
		// frames.
		Program.debug = true;
		Program.Start();
		Program.debug = false;
		Loop.Frame();
		inventory = Get<PlayerInventory>("Player");
		Assert.Equal("item3", inventory.inventoryItem3.name);
		
		inventory.RemoveInventoryItem(inventory.inventoryItem1);
		Loop.Frame();
		Assert.Null(inventory.inventoryItem1);
	}
	
	[Fact]
	public void MinimapIconFollowsTheBoatsYaw()
	{
		// Icon lies flat at x 90, its yaw the boat's plus 270, wrapped to [0, 360).
		Hold("Horizontal", -1, 0.5f);
		Vector3 angles = Program.Find("Minimap Icon").transform.rotation.eulerAngles;
		Assert.Equal(90, angles.x);
		Assert.Equal((270 + player.transform.rotation.eulerAngles.y) % 360, angles.y, 3);
	}
	
	[Fact]
	public void MinimapViewportSpansItsMarkersAsTheMainCameraSeesThem()
	{
		Camera minimap = Get<Camera>("Minimap");
		Assert.Equal(0.725f, minimap.rect.x, 4);
		Assert.Equal(0.7f, minimap.rect.y, 4);
		Assert.Equal(0.15f, minimap.rect.width, 4);
		Assert.Equal(0.2f, minimap.rect.height, 4);
		Assert.Equal(10, minimap.orthographicSize, 3);
	}
}
