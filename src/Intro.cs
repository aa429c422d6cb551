/*
 * Waits for the player's first thrust, then slides in the inventory, the energy fill and the
 * balance label through named iTween events and fades out three title labels.
 */
using UnityEngine;

public class Intro : MonoBehaviour 
{
	private const float FADE_SPEED =0.025f;
	
	public GameObject energyFill;
	public GameObject balanceLabel;

	public UILabel titleLabel0, titleLabel1, titleLabel2;
	
	private bool hidden;
	
	private PlayerController player;
	private PlayerInventory playerInventory;
	
	void Start () 
	{
		GameObject playerObject = GameObject.FindWithTag("Player");
		player = playerObject.transform.GetComponent<PlayerController>();
		playerInventory = playerObject.transform.GetComponent<PlayerInventory>();
	}
	
	public void Hide()
	{
		playerInventory.InventoryActive(true);
		iTweenEvent.GetEvent(energyFill, "show").Play();
		iTweenEvent.GetEvent(balanceLabel, "show").Play();
	}
	
	void Update () 
	{
		// The hidden flag latches after the first pass, so Hide and its show animations run once
		// only.
		if(player.energyUsing && !hidden)
		{
			Hide();
			hidden = true; 
		}
		
		if(hidden)
		{
			// Alpha drops 0.025 per frame with no deltaTime scaling, so a label starting at alpha
			// 1 reaches 0 after 40 frames.
			titleLabel0.alpha -= FADE_SPEED;
			titleLabel1.alpha -= FADE_SPEED;
			titleLabel2.alpha -= FADE_SPEED;
		}
	}
}
