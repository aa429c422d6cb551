using System;
using UnityEngine;

/// <summary>
/// <b>Enums</b>: Defines the types of delegate listeners that can be attached, enumerated.
/// </summary>
[Serializable]
public enum LightEventListenerType
{
	/// <summary>
	/// Enter, stay and exit follow an object moving into, remaining in and leaving the light.
	/// </summary>
	OnEnter,
	OnStay,
	OnExit
}

/// <summary>
/// <b>Delegate</b>: Handler for delegate events of the type Light2DEvent.
/// </summary>
public delegate void Light2DEvent(Light2D lightObject, GameObject objectInLight);
