/*
 * Caps the application frame rate at 30 when the scene starts.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	
	void Start () 
	{
		Application.targetFrameRate = 30;
	}
	
	void Update () 
	{
	
	}
	
}
