/*
 * Runs an in-game calendar that starts in January of START_YEAR and moves forward one month on
 * each coroutine tick while the player is alive. Every frame, Update derives the player's age from
 * the current year, refreshes the date, age and life-stage labels, and marks the player dead once
 * the age reaches LIFE_EXPECTANCY. Once alive is false the coroutine keeps waiting but no longer
 * adds months, so the age and labels stay fixed.
 */
using UnityEngine;
using System.Collections;

public class Date : MonoBehaviour
{
	
	const int START_YEAR = 1810;
	const int START_AGE = 20;
	const float YEAR_TIME = 30f;
	const int LIFE_EXPECTANCY = 40;
	
	public UILabel dateLabel;
	public UILabel ageLabel, lifeExpectancyLabel, dieLabel;
	
	private PlayerController player;
	private System.DateTime currDateTime;
	private float monthWaitTime;
	
	void Start () 
	{
		GameObject playerGameObject = GameObject.FindWithTag("Player");
		player = playerGameObject.transform.GetComponent<PlayerController>();
		// Each tick advances one month: 30 s / 12 = 2.5 s per month.
		monthWaitTime = YEAR_TIME / 12;
		currDateTime = new System.DateTime(START_YEAR, 1, 1);
		StartCoroutine(PassTime());
	}
	
	void Update () 
	{
		dateLabel.text = currDateTime.ToString("MMMM") +", "+ currDateTime.Year;
		// Age counts only whole calendar years, so it rises each January; for example, year
		// START_YEAR + 5 gives age 25. Age 40 comes after 20 years, about 600 seconds at 30 s per
		// year.
		player.age = currDateTime.Year - START_YEAR + START_AGE;
		ageLabel.text = "Age "+ player.age;
		UpdateLifeExpectancy();
	}
	
	void UpdateLifeExpectancy()
	{
		// The bands are tested in ascending order and the first upper bound that matches wins, so
		// age 37 gets "slow and tired" and age 39 gets "dieing".
		if(player.age < 25)
			lifeExpectancyLabel.text = "young and eager";
		else if(player.age < 30)
			lifeExpectancyLabel.text = "experianced and respected";
		else if(player.age < 35)
			lifeExpectancyLabel.text = "wise and tested";
		else if(player.age < 38)
			lifeExpectancyLabel.text = "slow and tired";
		else if(player.age < 39)
			lifeExpectancyLabel.text = "sick and lonely";
		else if(player.age < LIFE_EXPECTANCY)
			lifeExpectancyLabel.text = "dieing";
		else if(player.age >= LIFE_EXPECTANCY){
			lifeExpectancyLabel.text = "dead";
			player.alive = false;
			dieLabel.text = "dies of old age...";
		}
	}
	
	/// <summary>
	/// Days 11 to 13 fall through to the default case and get "th".
	/// </summary>
	string GetDaySuffix(int day)
    {
        switch (day)
        {
            case 1:
            case 21:
            case 31:
                return "st";
            case 2:
            case 22:
                return "nd";
            case 3:
            case 23:
                return "rd";
            default:
                return "th";
        }
    }
	
	IEnumerator PassTime()
	{
		while(true)
		{
			// The wait length comes from monthWaitTime, which Start sets before it starts this
			// coroutine.
			yield return new WaitForSeconds(monthWaitTime);
			if(player.alive)
				currDateTime = currDateTime.AddMonths(1);
		}
	}
}
