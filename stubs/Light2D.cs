// Stand-in for the 2D light asset's Light2D: only the colour that the scripts set; nothing is lit.
using UnityEngine;

public class Light2D : MonoBehaviour
{
	public Color LightColor;
}
