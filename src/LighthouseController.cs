/*
 * Spins a lighthouse light about its local y axis every frame, starting from a random heading.
 * While the player's trigger is inside the collider, it sets the player's recharging flag and
 * sounds the fog horn on entry. After a short delay it also slows the spin and switches to the
 * recharge color.
 */
using UnityEngine;

public class LighthouseController : MonoBehaviour 
{
	private const float LIGHT_ROTATE_BY = 0.25f;
	private const float LIGHT_ROTATE_BY_RECHARGE = 0.05f;
	private const int ACTIVE_TRIGGER_FRAMES = 4;

	public Light2D lighthouseLight;
	public Color lightNormal;
	public Color lightRecharge;
	public AudioSource fogHorn;	
		
	private PlayerController player;
	
	private bool energyRecharging;
	private int triggerCount;
	
	void Start () 
	{	
		Vector3 angles = lighthouseLight.transform.localRotation.eulerAngles;
		
		Quaternion rotation = Quaternion.Euler(new Vector3(angles.x, Random.Range(0, 360), angles.z));
		lighthouseLight.transform.localRotation = rotation;
		
		GameObject playerObject = GameObject.FindWithTag("Player");
		player = playerObject.transform.GetComponent<PlayerController>();
	}
	
	void UpdateLight()
	{
		Vector3 angles = lighthouseLight.transform.localRotation.eulerAngles;
		float rotateBy = LIGHT_ROTATE_BY;
		
		// Entering resets triggerCount to 0, and Update increments it after each UpdateLight, so
		// the recharge look first appears on the sixth Update after entry, when the count reads 5.
		if(energyRecharging && triggerCount > ACTIVE_TRIGGER_FRAMES)
		{
			rotateBy = LIGHT_ROTATE_BY_RECHARGE;
			lighthouseLight.LightColor = lightRecharge;
		}
		else
		{
			lighthouseLight.LightColor = lightNormal;
		}
		
		// The rotation is in degrees per frame with no deltaTime scaling, so 0.25 takes 1440
		// frames per full turn.
		Quaternion rotation = Quaternion.Euler(new Vector3(angles.x, angles.y + rotateBy, angles.z));
		lighthouseLight.transform.localRotation = rotation;
	}
	
	void Update ()
	{
		UpdateLight();
		
		triggerCount += 1;
	}
	
	void OnTriggerEnter(Collider other)   
	{
		if(other.tag == "PlayerTrigger")
		{
			player.energyRecharging = true;
			energyRecharging = true;
			triggerCount = 0;
			
			fogHorn.Play();				
		}
	}
	
	void OnTriggerExit(Collider other)   
	{
		if(other.tag == "PlayerTrigger")
		{
			player.energyRecharging = false;	
			energyRecharging = false;
			triggerCount = 0;
		}
	}
}
