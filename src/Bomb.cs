/*
 * Runs a six-digit countdown challenge: enabling resets the shared static state and draws a random
 * code, then each frame shows the static inputString, sets dead on a wrong prefix, and ticks the
 * countdown until enter is set.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	public static string inputString = string.Empty;
	public static string randomString = string.Empty;
	public dfLabel randomLabel;
	public dfLabel inputLabel;
	public dfLabel countDown;
	public static bool enter;
	public static bool dead;
	float timer;
	float timeCountdown;

	void OnEnable()
	{
		inputString = string.Empty;
		randomString = string.Empty;
		dead = false;
		enter = false;
		timeCountdown = 10;
		for (int i = 0; i <6;++i)
		{
			// The int overload of Random.Range excludes its maximum, so each appended digit is 0
			// to 9.
			randomString+= Random.Range(0,10);
		}
		randomLabel.Text = randomString;
		countDown.Text = "TIME TO DEATH: " + timeCountdown;
	}


	// Update is called once per frame
	void Update () {
		if (!dead)
			timer+=Time.deltaTime;
		inputLabel.Text = inputString;
		// Only the typed prefix is checked, so "12" against "123456" passes.
		if(randomString.Substring(0,inputString.Length) != inputString&& inputString.Length >0)
		{
			inputString= string.Empty;
			dead = true;

		}

		if (timer>=1 && !enter)
		{
			timeCountdown-=1;
			// Starting from 10, the eleventh tick reaches -1, which is clamped to 0 and marks
			// death.
			if(timeCountdown< 0)
			{
				timeCountdown = 0;
				dead=true;
			}
			countDown.Text = "TIME TO DEATH: " + timeCountdown;
			timer=0;
		}

	
	}
}
