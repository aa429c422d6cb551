/*
 * Shows the game-over screen once, on the first frame it sees the player dead. It disables the
 * inventory, plays tween events that show this panel and hide the energy and balance displays, and
 * fades out the string music. Retry reloads scene index 0.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour 
{
	public GameObject energyFill, balanceLabel;
	public AudioSource stringSFX;
	
	private PlayerController player;
	private PlayerInventory playerInventory;
	/// <summary>
	/// Set after the first Show, so the tweens and the fade start only once.
	/// </summary>
	bool showing;
	
	void Start () 
	{
		GameObject playerGameObject = GameObject.FindWithTag("Player");
		player = playerGameObject.transform.GetComponent<PlayerController>();
		playerInventory = playerGameObject.transform.GetComponent<PlayerInventory>();
	}
	
	void Update () 
	{
		if(!player.alive && !showing)
		{
			Show();
			showing = true;
		}
	}
	
	public void Show()
	{
		playerInventory.InventoryActive(false);
		iTweenEvent.GetEvent(gameObject, "show").Play();
		iTweenEvent.GetEvent(energyFill, "hide").Play();
		iTweenEvent.GetEvent(balanceLabel, "hide").Play();
		StartCoroutine(fadeOutStrings());
	}
	
	IEnumerator fadeOutStrings()
	{
		// The volume drops by 0.0025 about once a frame, so fading from 1 takes 400 steps, roughly
		// 13 seconds at 30 fps.
		while(stringSFX.volume > 0){
			yield return new WaitForSeconds(Time.deltaTime);
			stringSFX.volume -= 0.0025f;
		}
	}
	
	public void Retry()
	{
		Debug.Log("Retry");
		Application.LoadLevel(0);
	}
	
	public void Twitter()
	{
		Debug.Log("Twitter");
		Application.OpenURL("http://www.twitter.com/ObraRia");
	}
}
