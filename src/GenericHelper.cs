/*
 * Fades a helper sprite in after a delay and fades it out when switched off. While helperOn is
 * set, Update counts showTimer down, then raises alpha by 0.02 each frame up to FADE_ON. When
 * helperOn is cleared, alpha falls by 0.02 each frame to zero. HelperShow and HelperHide play
 * tween events on their own, each guarded by the showing flag.
 */
using UnityEngine;

public class GenericHelper : MonoBehaviour 
{
	private const float FADE_AMMOUNT = 0.02f;
	private const float FADE_ON = 220f/255f;
	
	private UISprite helperSprite;
	
	public bool helperOn, mustHaveItems;
	private bool showing;
	private float showTimer;
	public float showTime = 10f;
	
	void Start () 
	{
		helperSprite = GetComponent<UISprite>();
		helperSprite.alpha = 0;
		showTimer = showTime;
		HelperHide();
	}
	
	public void HelperShow()
	{
		if(!showing)
		{
			iTweenEvent.GetEvent(gameObject, "show").Play();
			showing = true;
		}
	}
	
	public void HelperHide()
	{
		if(showing)
		{
			iTweenEvent.GetEvent(gameObject, "hide").Play();
			showing = false;
		}
	}
	
	public void HelperOn()
	{
		if(!helperOn)
		{
			helperOn = true;
		}
	}
	
	public void HelperOff()
	{
		if(helperOn)
		{
			helperOn = false;
			// The delay restarts only when the helper is switched off, so switching it on again
			// waits the full showTime.
			showTimer = showTime;
		}
	}
	
	void Update () 
	{
		if(helperOn && helperSprite.alpha < FADE_ON){
			if(showTimer > 0)
				showTimer -= Time.deltaTime;
			else
			{
				// Going from 0 to FADE_ON (about 0.863) takes 44 increments, roughly 1.5 seconds
				// at 30 fps.
				helperSprite.alpha += FADE_AMMOUNT;
				if(helperSprite.alpha >= FADE_ON)
					helperSprite.alpha = FADE_ON;
			}
		}else if(!helperOn && helperSprite.alpha > 0){
			helperSprite.alpha -= FADE_AMMOUNT;
			if(helperSprite.alpha < 0)
				helperSprite.alpha = 0;
		}
	}
}
