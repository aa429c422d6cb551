// Stand-in for the iTween editor's iTweenEvent: a named tween on an object; playing it writes a log
// line instead of animating.
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public string tweenName;
	
	public static iTweenEvent GetEvent(GameObject obj, string name)
	{
		foreach(Component component in obj.components)
		{
			iTweenEvent tween = component as iTweenEvent;
			if(tween != null && tween.tweenName == name)
				return tween;
		}
		return null;
	}
	
	public void Play()
	{
		Debug.Log(name + ": " + tweenName);
	}
}
