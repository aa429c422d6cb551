// The host's part: builds scene 0 in code, as the scene file would hold it, and plays it from typed
// commands, one a line; after each, one more frame and a status line read off the labels.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Sets InventoryDebug's debug in scene 0.
	/// </summary>
	public static bool debug;
	
	public static void Main(string[] args)
	{
		// Fixed to invariant so every number in the status line prints with a dot as decimal mark.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Read only when the scene is built; any argument "debug" sets it.
		debug = Array.IndexOf(args, "debug") >= 0;
		Start();
		Loop.Frame();
		Console.WriteLine(Status());
		string line;
		// Stops at end of input, or at quit with spaces around it.
		while((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Repeated spaces give no empty words; a blank line does nothing but still gets the
			// frame below.
			Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			// Axes last only for the command's own frames; the extra frame runs with nothing held.
			Input.axes.Clear();
			Loop.Frame();
			Console.WriteLine(Status());
		}
	}
	
	/// <summary>
	/// Sets the screen, registers scene 0 as level 0 and loads it.
	/// </summary>
	public static void Start()
	{
		Screen.width = 800;
		Screen.height = 600;
		// Registered once, so Start can run again, as each test does, to rebuild a fresh scene 0.
		if(Loop.levels.Count == 0)
			Loop.levels.Add(BuildScene);
		Loop.LoadLevel(0);
	}
	
	public static GameObject Find(string name)
	{
		return Loop.objects.Find(obj => obj.name == name);
	}
	
	/// <summary>
	/// Runs frames for that many seconds of game time.
	/// </summary>
	public static void Run(float seconds)
	{
		// The margin keeps float drift from adding a frame: at 1/30 s a step, Run(1) is 30 frames.
		// The step is read after each frame, so it follows frame-rate changes.
		for(float time = 0; time < seconds - 0.0001f; time += Time.deltaTime)
			Loop.Frame();
	}
	
	static void Command(string[] words)
	{
		if(words.Length == 0)
			return;
		// A missing or unparsable argument leaves seconds at 0, so a move or wait runs no frames
		// of its own.
		string argument = words.Length > 1 ? words[1] : "";
		float seconds;
		float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		GameObject player = Find("Player");
		PlayerInventory inventory = player.GetComponent<PlayerInventory>();
		// take 2 and drop 2 name item2; other commands name the object itself, as dock1.
		GameObject target = Find(words[0] == "take" || words[0] == "drop" ? "item" + argument : argument);
		switch(words[0])
		{
			case "ahead":
			case "back":
				Input.axes["Vertical"] = words[0] == "ahead" ? 1 : -1;
				Run(seconds);
				break;
			case "left":
			case "right":
				Input.axes["Horizontal"] = words[0] == "right" ? 1 : -1;
				Run(seconds);
				break;
			case "wait":
				Run(seconds);
				break;
			case "enter":
			case "leave":
			case "take":
			case "drop":
				// enter and leave stand in for physics triggers, passing the player's trigger
				// collider as the message argument.
				if(!target)
					Console.WriteLine("no " + argument);
				else if(words[0] == "take")
					target.GetComponent<InventoryItem>().TakeInventoryItem();
				else if(words[0] == "drop")
					inventory.RemoveInventoryItem(target.GetComponent<InventoryItem>());
				else
					target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find("PlayerTrigger").GetComponent<Collider>());
				break;
			case "drawer":
				inventory.ToggleInventoryOpen();
				break;
			case "item":
				// item 1 sends InventoryItem1 to every behaviour on the player; a name none of
				// them has does nothing.
				player.SendMessage("InventoryItem" + argument);
				break;
			case "buy":
				player.SendMessage("StoreItem" + argument);
				break;
			case "use":
				inventory.ItemUse();
				break;
			case "hint":
				// hint on becomes HelperOn; the length check guards argument[0].
				if(argument.Length > 0)
					Find("Hint").SendMessage("Helper" + char.ToUpper(argument[0]) + argument.Substring(1));
				break;
			case "retry":
				Find("Game Over").GetComponent<GameOver>().Retry();
				break;
			case "twitter":
				Find("Game Over").GetComponent<GameOver>().Twitter();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}
	
	static string Label(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}
	
	static string Slot(InventoryItem item)
	{
		return item ? item.name : "-";
	}
	
	static string Status()
	{
		GameObject player = Find("Player");
		PlayerInventory inventory = player.GetComponent<PlayerInventory>();
		UISprite energyFill = Find("Energy Fill").GetComponent<UISprite>();
		string color = energyFill.color.Equals(Color.green) ? "green" : energyFill.color.Equals(Color.cyan) ? "cyan" : "none";
		string status = Label("Date Label") + " | " + Label("Age Label") + " | " + Label("Life Expectancy Label") + " | " + Label("Die Label")
			+ " | energy " + energyFill.transform.localScale.y.ToString("0.00") + " " + color + " | balance " + Label("Balance")
			+ " | corn " + Label("Count 1") + " coffee " + Label("Count 2") + " rum " + Label("Count 3") + " | " + Label("Drawer Label");
		// Prices and stock show only while a store is open.
		if(Label("Drawer Label") == "trades goods")
			status += " | prices " + Label("Price 1") + " " + Label("Price 2") + " " + Label("Price 3")
				+ " stock " + Label("Stock 1") + " " + Label("Stock 2") + " " + Label("Stock 3");
		Transform boat = player.transform;
		Rect minimap = Find("Minimap").GetComponent<Camera>().rect;
		return status + " | slots " + Slot(inventory.inventoryItem1) + " " + Slot(inventory.inventoryItem2) + " " + Slot(inventory.inventoryItem3)
			+ " | boat " + boat.position.x.ToString("0.0") + " " + boat.position.z.ToString("0.0") + " yaw " + boat.rotation.eulerAngles.y.ToString("0.0")
			+ " | hint " + Find("Hint").GetComponent<UISprite>().alpha.ToString("0.00") + " | icon yaw " + Find("Minimap Icon").transform.rotation.eulerAngles.y.ToString("0.0")
			+ " | minimap " + minimap.x.ToString("0.000") + " " + minimap.y.ToString("0.000") + " " + minimap.width.ToString("0.000") + " " + minimap.height.ToString("0.000");
	}
	
	static GameObject Tagged(string name, string tag)
	{
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		return obj;
	}
	
	static UILabel NewLabel(string name, string text = "")
	{
		UILabel label = new GameObject(name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}
	
	/// <summary>
	/// A count label under a parent of its own, which the inventory hides with the slot.
	/// </summary>
	static UILabel CountLabel(string name)
	{
		UILabel label = NewLabel(name);
		label.transform.parent = new GameObject(name + " Parent").transform;
		return label;
	}
	
	static AudioSource Sound(string name)
	{
		return new GameObject(name).AddComponent<AudioSource>();
	}
	
	static void Tweens(GameObject obj, params string[] tweenNames)
	{
		foreach(string tweenName in tweenNames)
			obj.AddComponent<iTweenEvent>().tweenName = tweenName;
	}
	
	/// <summary>
	/// Scene 0: what the scene file would hold. Sound and art are named objects only.
	/// </summary>
	static void BuildScene()
	{
		GameObject mainCamera = Tagged("Main Camera", "MainCamera");
		mainCamera.transform.position = new Vector3(0, 0, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<GameController>();
		Tagged("PlayerStart", "PlayerStart");
		
		GameObject player = Tagged("Player", "Player");
		Rigidbody body = player.AddComponent<Rigidbody>();
		// Rigidbody.Move keeps 1 - drag × deltaTime of the speed each frame, two thirds at 1/30 s.
		body.drag = 10;
		body.angularDrag = 10;
		player.AddComponent<PlayerController>();
		PlayerInventory playerInventory = player.AddComponent<PlayerInventory>();
		PlayerView playerView = player.AddComponent<PlayerView>();
		// Its Collider is the argument of the trigger messages sent to docks and lighthouses.
		GameObject playerTrigger = Tagged("PlayerTrigger", "PlayerTrigger");
		playerTrigger.transform.parent = player.transform;
		playerTrigger.AddComponent<Collider>();
		
		Date date = new GameObject("Date").AddComponent<Date>();
		date.dateLabel = NewLabel("Date Label");
		date.ageLabel = NewLabel("Age Label");
		date.lifeExpectancyLabel = NewLabel("Life Expectancy Label");
		date.dieLabel = NewLabel("Die Label");
		playerInventory.drawerLabel = NewLabel("Drawer Label");
		playerView.balanceLabel = NewLabel("Balance");
		playerView.gameOverBalanceLabel = NewLabel("Game Over Balance");
		Tweens(playerView.balanceLabel.gameObject, "show", "hide");
		playerView.energyFill = new GameObject("Energy Fill").AddComponent<UISprite>();
		Tweens(playerView.energyFill.gameObject, "show", "hide");
		
		Inventory inventory = new GameObject("Inventory").AddComponent<Inventory>();
		Tweens(inventory.gameObject, "inventory-show", "inventory-hide", "inventory-open", "inventory-close", "store-open");
		inventory.item1UI = new GameObject("Slot 1");
		inventory.item2UI = new GameObject("Slot 2");
		inventory.item3UI = new GameObject("Slot 3");
		inventory.itemCount1 = CountLabel("Count 1");
		inventory.itemCount2 = CountLabel("Count 2");
		inventory.itemCount3 = CountLabel("Count 3");
		inventory.price1 = NewLabel("Price 1");
		inventory.price2 = NewLabel("Price 2");
		inventory.price3 = NewLabel("Price 3");
		inventory.storeCount1 = NewLabel("Stock 1");
		inventory.storeCount2 = NewLabel("Stock 2");
		inventory.storeCount3 = NewLabel("Stock 3");
		playerInventory.inventoryUI = inventory;
		playerInventory.storeLabels = new GameObject("Store Labels");
		Tweens(playerInventory.storeLabels, "show", "hide");
		playerInventory.drawerOpen = Sound("Drawer Open");
		playerInventory.drawerClose = Sound("Drawer Close");
		playerInventory.coinSFX = Sound("Coin");
		playerInventory.eatSFX = Sound("Eat");
		playerInventory.marketSFX = Sound("Market");
		playerInventory.marketSFX.volume = 0;
		
		GameOver gameOver = new GameObject("Game Over").AddComponent<GameOver>();
		Tweens(gameOver.gameObject, "show");
		// Shared with PlayerView and the intro, so all three play tweens on the same HUD objects.
		gameOver.energyFill = playerView.energyFill.gameObject;
		gameOver.balanceLabel = playerView.balanceLabel.gameObject;
		gameOver.stringSFX = Sound("Strings");
		
		Intro intro = new GameObject("Intro").AddComponent<Intro>();
		intro.energyFill = playerView.energyFill.gameObject;
		intro.balanceLabel = playerView.balanceLabel.gameObject;
		intro.titleLabel0 = NewLabel("Title 0", "1810");
		intro.titleLabel1 = NewLabel("Title 1", "a trader's boat");
		intro.titleLabel2 = NewLabel("Title 2", "arrows to sail");
		
		for(int i = 1; i <= 3; i++)
		{
			GameObject dock = new GameObject("dock" + i);
			dock.AddComponent<Collider>();
			dock.AddComponent<DockController>().valuable = i == 3;
		}
		for(int i = 1; i <= 2; i++)
		{
			GameObject lighthouse = new GameObject("light" + i);
			lighthouse.AddComponent<Collider>();
			LighthouseController lighthouseController = lighthouse.AddComponent<LighthouseController>();
			GameObject beam = new GameObject("light" + i + " Light2D");
			beam.transform.parent = lighthouse.transform;
			lighthouseController.lighthouseLight = beam.AddComponent<Light2D>();
			lighthouseController.lightNormal = new Color(1, 1, 0.8f);
			lighthouseController.lightRecharge = Color.green;
			lighthouseController.fogHorn = Sound("Fog Horn " + i);
		}
		
		GameObject hint = new GameObject("Hint");
		hint.AddComponent<UISprite>();
		hint.AddComponent<GenericHelper>();
		Tweens(hint, "show", "hide");
		
		InventoryItem[] items = new InventoryItem[4];
		for(int i = 0; i < items.Length; i++)
			items[i] = new GameObject("item" + (i + 1)).AddComponent<InventoryItem>();
		// item4 is locked and left out of InventoryDebug's list.
		items[3].locked = true;
		InventoryDebug inventoryDebug = new GameObject("InventoryDebug").AddComponent<InventoryDebug>();
		inventoryDebug.inventoryItems = new InventoryItem[] { items[0], items[1], items[2] };
		// Copied at build time, so later changes to Program.debug act only on the next load.
		inventoryDebug.debug = debug;
		
		new GameObject("Minimap Icon").AddComponent<RotationLock>().lockTo = player;
		GameObject minimap = new GameObject("Minimap");
		minimap.AddComponent<Camera>();
		UIViewport viewport = minimap.AddComponent<UIViewport>();
		viewport.topLeft = new GameObject("Minimap Top Left").transform;
		// With the main camera at (0, 0, -10), size 5 and an 800 × 600 screen, a world unit is 60
		// pixels: these markers land at (580, 540) and (700, 420).
		viewport.topLeft.position = new Vector3(3, 4, 0);
		viewport.bottomRight = new GameObject("Minimap Bottom Right").transform;
		viewport.bottomRight.position = new Vector3(5, 2, 0);
		viewport.fullSize = 50;
	}
}
