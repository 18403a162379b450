/*
 * Times a level from its load until Finish. A second call to Finish does nothing. Finish stops the
 * player, saves the time as the best score when none is set or it is lower, and has the
 * RatingController on the same object mark a record and show the rating. OnGUI draws the timer
 * except in MainMenu, plus one of two hints chosen by m_tutorialStatus.
 */
using UnityEngine;

public class InGameGUI : MonoBehaviour 
{
	// 2 move hint, 1 jump hint, 0 none
	public int m_tutorialStatus = 2;
	
	private float m_time = 0.0f;
	private bool m_finished = false;
	
	public float GetTime()
	{
		return m_time;
	}
	
	// Level end, the player's feet reached the finish
	public void Finish()
	{
		if(m_finished)
		{
			return;
		}
		
		m_finished = true;
		
		GameObject player = GameObject.FindWithTag("PlayerScript");
		if(player)
		{
			player.GetComponent<Player>().StopMovement(true);
			player.rigidbody.velocity = Vector3.zero;
		}
		
		// Save a better time
		GameObject constantObj = GameObject.FindWithTag("ConstantObj");
		if(constantObj)
		{
			ConstantObj constants = constantObj.GetComponent<ConstantObj>();
			// With no record yet, the first finish always counts; after that only a strictly lower
			// time does.
			if(!constants.IsRecordSet() || m_time < constants.GetBestScore())
			{
				constants.SetBestScore(m_time);
				GetComponent<RatingController>().NewRecord();
			}
		}
		
		GetComponent<RatingController>().Show();
	}
	
	void Update()
	{
		if(!m_finished)
		{
			m_time += 1.0f * Time.deltaTime;
		}
	}
	
	void OnGUI()
	{
		// Time, in levels only
		if(Application.loadedLevelName != "MainMenu")
		{
			// While running the time shows whole seconds, truncated, so 12.9 shows 12; once
			// finished it shows two decimals, so 12.5 shows 12.50.
			string time = m_finished ? m_time.ToString("F2") : ((int)m_time).ToString();
			GUI.Label(new Rect(10.0f, 10.0f, 200.0f, 30.0f), "Time: " + time);
		}
		
		// Hints
		if(m_tutorialStatus == 2)
		{
			GUI.Label(new Rect(10.0f, 40.0f, 400.0f, 30.0f), "Tilt or use the arrow keys to move");
		}
		else if(m_tutorialStatus == 1)
		{
			GUI.Label(new Rect(10.0f, 40.0f, 400.0f, 30.0f), "Tap the jump button or press up to jump");
		}
	}
}
