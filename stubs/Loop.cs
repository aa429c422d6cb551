// Host side: stands in for the Unity player's scene loading and frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Loop
	{
		/// <summary>
		/// Scene builders by level index.
		/// </summary>
		public static readonly List<Action> levels = new List<Action>();
		/// <summary>
		/// The current scene's objects.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double now;
		internal static int frameCount;
		internal static int pendingLevel = -1;
		
		public static void LoadLevel(int index)
		{
			pendingLevel = -1;
			objects.Clear();
			coroutines.Clear();
			levels[index]();
		}
		
		public static void Frame()
		{
			// A fixed step of 1/targetFrameRate, or 1/60 when unset, where Unity measures the real
			// frame time.
			Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			now += Time.deltaTime;
			frameCount++;
			if(pendingLevel >= 0)
				LoadLevel(pendingLevel);
			
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach(GameObject obj in objects)
			{
				Rigidbody body = obj.GetComponent<Rigidbody>();
				if(body && obj.activeSelf)
					body.Move();
				foreach(Component component in obj.components)
				{
					if(component is MonoBehaviour)
						behaviours.Add((MonoBehaviour)component);
				}
			}
			
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(!behaviour.started && behaviour.gameObject.activeSelf)
				{
					behaviour.started = true;
					behaviour.Call("Start", null);
				}
			}
			Send(behaviours, "Update");
			foreach(Coroutine coroutine in coroutines.ToArray())
			{
				if(coroutine.owner.gameObject.activeSelf && coroutine.Due && !coroutine.Step())
					coroutines.Remove(coroutine);
			}
			Send(behaviours, "LateUpdate");
		}
		
		private static void Send(List<MonoBehaviour> behaviours, string methodName)
		{
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(behaviour.started && behaviour.gameObject.activeSelf)
					behaviour.Call(methodName, null);
			}
		}
	}
}
