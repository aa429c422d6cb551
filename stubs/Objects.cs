// Stand-in for Unity's Object, GameObject, Component, Transform and MonoBehaviour: the members that the
// scripts call, plus what the host loop needs to run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		
		/// <summary>
		/// Only a null test here; Unity's operator is also false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
	}
	
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Loop.objects.Add(this);
		}
		
		public bool activeSelf
		{
			get { return active; }
		}
		
		/// <summary>
		/// Unity also calls OnEnable or OnDisable here; the stub only sets the flag.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake here; this stub never does.
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T)
					return (T)component;
			}
			return null;
		}
		
		public static GameObject FindWithTag(string tag)
		{
			foreach(GameObject obj in Loop.objects)
			{
				if(obj.active && obj.tag == tag)
					return obj;
			}
			return null;
		}
		
		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null)
					behaviour.Call(methodName, value);
			}
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		
		public Transform transform
		{
			get { return gameObject.transform; }
		}
		
		public string tag
		{
			get { return gameObject.tag; }
		}
		
		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}
		
		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}
		
		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}
	
	/// <summary>
	/// Position and rotation are world values; no hierarchy maths, so rotation and localRotation are one value.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		
		public Quaternion localRotation
		{
			get { return rotation; }
			set { rotation = value; }
		}
		
		public Vector3 forward
		{
			get
			{
				double pitch = rotation.eulerAngles.x * Math.PI / 180;
				double yaw = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float)(Math.Cos(pitch) * Math.Sin(yaw)), (float)-Math.Sin(pitch), (float)(Math.Cos(pitch) * Math.Cos(yaw)));
			}
		}
	}
	
	public class MonoBehaviour : Component
	{
		internal bool started;
		
		public void StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			if(coroutine.Step())
				Loop.coroutines.Add(coroutine);
		}
		
		/// <summary>
		/// Calls the method of that name, public or private, if this behaviour has one.
		/// </summary>
		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}
	
	public class WaitForSeconds
	{
		internal readonly float seconds;
		
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
	
	internal class Coroutine
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private double resumeAt;
		private int yieldFrame;
		
		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
		
		/// <summary>
		/// Not before the next frame, and not before a WaitForSeconds has passed.
		/// </summary>
		internal bool Due
		{
			get { return Loop.frameCount > yieldFrame && Loop.now >= resumeAt - 1e-6; }
		}
		
		/// <summary>
		/// Runs to the next yield; false once the routine has ended.
		/// </summary>
		internal bool Step()
		{
			if(!routine.MoveNext())
				return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any other yielded value, even a nested IEnumerator, waits one frame here, where
			// Unity runs a nested routine to its end first.
			resumeAt = Loop.now + (wait == null ? 0 : wait.seconds);
			yieldFrame = Loop.frameCount;
			return true;
		}
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored; Unity adds the required component when the class is added.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
