/*
 * Keeps this object pitched at 90 degrees, with its yaw offset 270 degrees from lockTo's yaw.
 */
using UnityEngine;

public class RotationLock : MonoBehaviour 
{
	public GameObject lockTo;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.rotation = Quaternion.Euler(90, 270 + lockTo.transform.rotation.eulerAngles.y,0);	
	}
}
