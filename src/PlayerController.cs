/*
 * Drives the player's rigidbody from the horizontal and vertical input axes and tracks the energy,
 * balance and flags that other components read. Each Update clears energyUsing and marks the
 * player dead once energy reaches zero. Movement and recharge run only while the player is alive.
 * Thrust drains energy, and a recharging flag set by LighthouseController refills it up to
 * MAX_ENERGY.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class PlayerController : MonoBehaviour 
{
	public const int START_BALANCE = 100;
	public const float START_ENERGY = 100;
	public const float MAX_ENERGY = 100;
	public const float ENERGY_USE_PER_SECOND = 10;
	public const float ENERGY_RECHARGE_PER_SECOND = 20;
	
	public float MovementSpeed = 1400;
	public float RotationSpeed = 20;
	
	public float energy{get; set;}
	public int balance{get; set;}
	public bool energyUsing{get; set;}
	public bool energyRecharging{get; set;}
	public bool atDock {get; set;}
	public bool alive{get; set;}
	public int age {get; set;}
	
	void Start () 
	{	
		energy = START_ENERGY;
		balance = START_BALANCE;
		alive = true;
		
		GameObject playerStart = GameObject.FindWithTag("PlayerStart");
		gameObject.transform.position = playerStart.transform.position;
	}

	void UpdateMovement()
	{
		Vector3 movementAxis = Vector3.zero;
        movementAxis.x = Input.GetAxisRaw("Horizontal");
        movementAxis.z = Input.GetAxisRaw("Vertical");
		
		// Reverse thrust is halved: a vertical input of -1 gives -0.5, so backing up pushes half
		// as hard as going forward.
		float forwardMovement = movementAxis.z > 0 ? movementAxis.z : movementAxis.z * 0.5f;
		float energyUsed = ENERGY_USE_PER_SECOND * Time.deltaTime;
		
		// Energy drains at 10 per second only while thrusting in either direction; turning alone
		// uses none.
		if(forwardMovement > 0 || forwardMovement < 0)
		{
			energy -= energyUsed;
			Vector3 force = new Vector3(transform.forward.x, 0, transform.forward.z) * forwardMovement * MovementSpeed;
			rigidbody.AddForce(force * Time.deltaTime, ForceMode.VelocityChange);
			
			energyUsing = true;			
		}
		
		rigidbody.AddTorque(0, movementAxis.x * RotationSpeed * Time.deltaTime, 0, ForceMode.VelocityChange);
	}
	
	void UpdateAlive()
	{	
		 // Nothing shown sets alive back to true, so adding energy later does not revive the
		 // player.
		 if(energy <= 0)
		 {
			 alive = false;
		 }
	}
	
	void Update ()
	{
		// Cleared first so energyUsing reflects only this frame's thrust; UpdateMovement sets it
		// again when input is given.
		energyUsing = false;
		
		UpdateAlive();
		
		if(alive)
		{
			UpdateMovement();
			UpdateEnergyRecharge();
		}
	}
	
	public void UpdateEnergyRecharge()
	{
		if(energyRecharging)
		{
			float rechargeAmount = ENERGY_RECHARGE_PER_SECOND * Time.deltaTime;
			energy += rechargeAmount;
			
			if(energy >= MAX_ENERGY)
			{
				energy = MAX_ENERGY;
			}
		}
	}
	
	public void AddEnergy(float amount)
	{
		energy += amount;
		
		if(energy >= MAX_ENERGY)
		{
			energy = MAX_ENERGY;
		}
	}
	
	public float GetEnergyPercent()
	{
		if(energy <= 0)
		{
			return 0;
		}
		
		// Returns the energy bar's fraction in the range 0 to 1, for example 50 energy gives 0.5;
		// the caps in recharge and AddEnergy keep it from exceeding 1.
		return energy/MAX_ENERGY;
	}
	
	public void ItemUse()
	{
		Debug.Log("USE ITEM");
	}
}
