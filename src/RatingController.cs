/*
 * Shows the level-end rating. Start finds the background, star, new-record and next-level objects
 * by tag and hides them. Show compares the level time against three thresholds, reveals filled and
 * empty stars to match, and stores the star count. The next-level button appears two seconds after
 * Show, driven by the timer in Update. NewRecord is a separate call that reveals the new-record
 * display.
 */
using UnityEngine;

public class RatingController : MonoBehaviour 
{
	private	GameObject	m_background		= null;

	private GameObject	m_star1				= null;
	private GameObject	m_star1Empty		= null;
	
	private GameObject	m_star2				= null;
	private GameObject	m_star2Empty		= null;
	
	private GameObject	m_star3				= null;
	private GameObject	m_star3Empty		= null;
	
	private	GameObject	m_newRecord			= null;

	private GameObject	m_btnNextLevel		= null;

	/// <summary>
	/// Show sets this; while it is true, Update counts m_showNextLevelBtnTimer up.
	/// </summary>
	private bool		m_showNextLevelBtn	= false;
	private float		m_showNextLevelBtnTimer = 0f;
	private float		m_showNextLevelBtnTimerMax = 2f;
	
	private GameObject	m_scripts;
	private GameObject	m_constantObj;

	// Use this for initialization
	void Start () 
	{
		m_scripts			= GameObject.FindWithTag("Scripts");
		m_constantObj		= GameObject.FindWithTag("ConstantObj");

		m_background		= GameObject.FindWithTag("RatingBG");

		m_star1				= GameObject.FindWithTag("RatingStar1");
		m_star1Empty		= GameObject.FindWithTag("RatingStar1Empty");

		m_star2				= GameObject.FindWithTag("RatingStar2");
		m_star2Empty		= GameObject.FindWithTag("RatingStar2Empty");

		m_star3				= GameObject.FindWithTag("RatingStar3");
		m_star3Empty		= GameObject.FindWithTag("RatingStar3Empty");

		m_newRecord			= GameObject.FindWithTag("NewRecord");

		m_btnNextLevel		= GameObject.FindWithTag("BtnNextLevel");
		
		Hide();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( m_showNextLevelBtn )
		{
			m_showNextLevelBtnTimer += ( 1f * Time.deltaTime );
			
			// More than two seconds must pass. The button is then drawn and accepts input, and the
			// timer resets for any later Show.
			if ( m_showNextLevelBtnTimer > m_showNextLevelBtnTimerMax )
			{
				if ( m_btnNextLevel )
				{
					m_btnNextLevel.transform.renderer.enabled	= true;
					m_btnNextLevel.GetComponent<UIButton>().controlIsEnabled = true;
				}
			
				m_showNextLevelBtn	= false;
				m_showNextLevelBtnTimer = 0f;
			}
		}
	}

	private void Hide()
	{
		if ( m_background )
		{
			m_background.transform.renderer.enabled		= false;
			// While hidden, the background also stops accepting input. Show turns its renderer
			// back on but not its input.
			m_background.GetComponent<UIButton>().controlIsEnabled	= false;
		}

		if ( m_newRecord )
		{
			m_newRecord.GetComponent<NewRecord>().Hide();
		}
		
		if ( m_btnNextLevel )
		{
			m_btnNextLevel.transform.renderer.enabled	= false;
			m_btnNextLevel.GetComponent<UIButton>().controlIsEnabled = false;
		}
	}
	
	public void Show()
	{
		// The level time comes from InGameGUI, and the three star thresholds come from
		// LevelConstants on the same tagged object.
		float inGameTime	= m_scripts.GetComponent<InGameGUI>().GetTime();
		
		float times3	= m_scripts.GetComponent<LevelConstants>().m_star3Time;
		float times2	= m_scripts.GetComponent<LevelConstants>().m_star2Time;
		float times1	= m_scripts.GetComponent<LevelConstants>().m_star1Time;

		if ( m_background )
		{
			m_background.transform.renderer.enabled	= true;
		}


		m_showNextLevelBtn = true;

		// The tiers are tested from three stars down, using strict less-than, so a time equal to a
		// threshold drops to the next tier. Example: with thresholds 30, 45 and 60, a time of 40
		// fails the first test and passes the second, giving two filled stars and one empty star.
		if( inGameTime < times3 )
		{
			if ( m_star1 )
			{
				m_star1.GetComponent<Star>().Show();
			}
			
			if ( m_star2 )
			{
				m_star2.GetComponent<Star>().Show();
			}
			
			if ( m_star3 )
			{
				m_star3.GetComponent<Star>().Show();
			}

			if ( m_constantObj )
			{
				// Only the one-to-three-star tiers call SetLevelStars. A time at or above
				// m_star1Time shows three empty stars and stores nothing.
				m_constantObj.GetComponent<ConstantObj>().SetLevelStars( 3 );
			}
		}
		else if( inGameTime < times2 )
		{
			if ( m_star1 )
			{
				m_star1.GetComponent<Star>().Show();
			}
			
			if ( m_star2 )
			{
				m_star2.GetComponent<Star>().Show();
			}
			
			if ( m_star3Empty )
			{
				m_star3Empty.GetComponent<Star>().Show();
			}

			if ( m_constantObj )
			{
				m_constantObj.GetComponent<ConstantObj>().SetLevelStars( 2 );
			}
		}
		else if( inGameTime < times1 )
		{
			if ( m_star1 )
			{
				m_star1.GetComponent<Star>().Show();
			}

			if ( m_star2Empty )
			{
				m_star2Empty.GetComponent<Star>().Show();
			}
			
			if ( m_star3Empty )
			{
				m_star3Empty.GetComponent<Star>().Show();
			}

			if ( m_constantObj )
			{
				m_constantObj.GetComponent<ConstantObj>().SetLevelStars( 1 );
			}
		}
		else
		{
			if ( m_star1Empty )
			{
				m_star1Empty.GetComponent<Star>().Show();
			}
			
			if ( m_star2Empty )
			{
				m_star2Empty.GetComponent<Star>().Show();
			}
			
			if ( m_star3Empty )
			{
				m_star3Empty.GetComponent<Star>().Show();
			}
		}
	}

	public void NewRecord()
	{
		if ( m_newRecord )
		{
			m_newRecord.GetComponent<NewRecord>().Show();
		}
	}
}
