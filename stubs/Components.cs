// Stand-in for Unity's built-in components that the scripts use: Rigidbody, Collider, BoxCollider,
// Camera and AudioSource. Physics is a plain step of velocity and drag; sound is a log line.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		VelocityChange
	}
	
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float angularDrag;
		
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}
		
		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			angularVelocity = angularVelocity + new Vector3(x, y, z);
		}
		
		/// <summary>
		/// One physics step: moves and turns by the velocities (angular in radians per second), then
		/// slows both by their drag.
		/// </summary>
		internal void Move()
		{
			float deltaTime = Time.deltaTime;
			transform.position = transform.position + velocity * deltaTime;
			Vector3 angles = transform.rotation.eulerAngles;
			transform.rotation = Quaternion.Euler(angles.x, angles.y + (float)(angularVelocity.y * deltaTime * 180 / Math.PI), angles.z);
			velocity = velocity * Math.Max(0, 1 - drag * deltaTime);
			angularVelocity = angularVelocity * Math.Max(0, 1 - angularDrag * deltaTime);
		}
	}
	
	public class Collider : Component
	{
	}
	
	public class BoxCollider : Collider
	{
	}
	
	/// <summary>
	/// Orthographic, looking along +z.
	/// </summary>
	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		
		public static Camera main
		{
			get
			{
				GameObject cameraObject = GameObject.FindWithTag("MainCamera");
				return cameraObject ? cameraObject.GetComponent<Camera>() : null;
			}
		}
		
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = (position - transform.position) * (Screen.height / (2 * orthographicSize));
			return new Vector3(Screen.width / 2f + offset.x, Screen.height / 2f + offset.y, position.z - transform.position.z);
		}
	}
	
	public class AudioSource : Component
	{
		public float volume = 1;
		
		public void Play()
		{
			Debug.Log(name + " plays");
		}
	}
}
