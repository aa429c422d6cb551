// Stand-ins for NGUI's UILabel and UISprite: the text, alpha and colour that the scripts set, kept as
// plain values (alpha starts at 1 and is never clamped); nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public float alpha = 1;
}

public class UISprite : MonoBehaviour
{
	public float alpha = 1;
	public Color color;
}
