/*
 * Reflects PlayerController state every frame: it scales the energy bar's height by the energy
 * fraction, colors it green while recharging and cyan otherwise, and copies the balance to two
 * labels.
 */
using UnityEngine;

public class PlayerView : MonoBehaviour 
{
	public UISprite energyFill;
	public UILabel balanceLabel;
	public UILabel gameOverBalanceLabel;
	
	private PlayerController player;
	
	void Start () 
	{
		player = transform.GetComponent<PlayerController>();
	}

	void UpdateEnergyView()
	{	
		// The y scale equals GetEnergyPercent, for example 30 energy gives 0.3; x and z keep their
		// current values.
		energyFill.transform.localScale = new Vector3(energyFill.transform.localScale.x, player.GetEnergyPercent(), energyFill.transform.localScale.z);

		if(player.energyRecharging)
		{
			energyFill.color = Color.green;	
			return;
		}
		
		if(player.energyUsing)
		{
			energyFill.color = Color.cyan;
			return;
		}
		
		energyFill.color = Color.cyan;	
	}
	
	void UpdateBalanceView()
	{
		balanceLabel.text = player.balance.ToString();
		gameOverBalanceLabel.text = player.balance.ToString();
	}
	
	void Update () 
	{
		UpdateEnergyView();
		UpdateBalanceView();
	}
	
	public void ItemUse()
	{
		
	}
}
