/*
 * A button that rises while HasEntered(true) holds and counts down from three seconds. When the
 * countdown ends it opens the page or restores purchases for its flag, once, until Activate(false)
 * is called. Leaving before zero lowers it and restarts the count.
 */
using UnityEngine;

public class RolloverBtn : MonoBehaviour 
{
	public		bool		m_facebookBtn		= false;
	public		bool		m_twitterBtn		= false;
	public		bool		m_youtubeBtn		= false;
	public		bool		m_restoreTransactionsBtn	= false;
	
	public		float		m_loadLevelTimer	= 0f;
	
	public		bool		m_hasEntered			= false;

	public		GameObject	m_iconObj;
	public		GameObject	m_labelLevel;
	public		GameObject	m_labelCountdown;

	private		GameObject	m_constantObj;
	private		GameObject	m_inAppPurchases;

	private		bool		m_activated				= false;
	
	/// <summary>
	/// Base raise height. Start adds 1, 2, 3 or 4 for the first flag set, checked in the order
	/// facebook, twitter, youtube, restore-transactions. Example: a twitter button rises 2.5 + 2 =
	/// 4.5 units.
	/// </summary>
	private		float		m_raiseBy				= 2.5f;
	private		Vector3		m_originalPos			= new Vector3( 0, 0, 0 );
	private		Vector3		m_raisenPos				= new Vector3( 0, 0, 0 );
	private		float		m_speed					= 10f;
	
	private		float		m_countdownToLevel			= 3f;
	private		float		m_countdownToLevelStart		= 3f;
	
	    /// <summary>
	    /// The icon's collider is destroyed on the first frame one exists, and then this flag stops
	    /// further checks.
	    /// </summary>
	    private bool m_lockedObjDestroyCollider = true;

	public void SetRaiseBy( float a_value )
	{
		m_raiseBy = a_value;
	}

	public void HasEntered( bool a_value )
	{
		m_hasEntered = a_value;
	}

	public void Activate( bool a_value )
	{
		m_activated = a_value;
	}

	// Use this for initialization
	void Start () 
	{
		if ( m_facebookBtn )
		{
			m_raiseBy += 1;
		}
		else if ( m_twitterBtn )
		{
			m_raiseBy += 2;
		}
		else if ( m_youtubeBtn )
		{
			m_raiseBy += 3;
		}
		else if ( m_restoreTransactionsBtn )
		{
			m_raiseBy += 4;
		}

		m_constantObj		= GameObject.FindWithTag("ConstantObj");

		m_inAppPurchases	= GameObject.FindWithTag("InAppPurchases");

		m_originalPos = transform.position;
		m_raisenPos   = new Vector3( m_originalPos.x, m_originalPos.y + m_raiseBy, m_originalPos.z );
	}

	// Update is called once per frame
	void Update () 
	{

		if ( m_lockedObjDestroyCollider && m_iconObj && m_iconObj.collider )
		{
			Destroy( m_iconObj.collider );
			m_lockedObjDestroyCollider = false;
		}

		if ( m_hasEntered )
		{
			// Both counters advance only while entered, and nothing here resets m_loadLevelTimer.
			m_countdownToLevel	-= ( 1f * Time.deltaTime );
			m_loadLevelTimer	+= ( 1f * Time.deltaTime );

			// Rises at m_speed units per second and snaps to the raised position once it reaches
			// or passes it.
			if ( transform.position.y >= m_raisenPos.y )
			{
				transform.position = m_raisenPos;
			}
			else
			{
				Vector3 newPos = transform.position;
				newPos.y += m_speed * Time.deltaTime;
				transform.position = newPos;
			}
		}
		else
		{
			// Leaving resets the countdown to its full starting value.
			m_countdownToLevel	= m_countdownToLevelStart;

			if ( transform.position.y <= m_originalPos.y )
			{
				transform.position = m_originalPos;
			}
			else
			{
				Vector3 newPos = transform.position;
				newPos.y -= m_speed * Time.deltaTime;
				transform.position = newPos;
			}
		}

		if ( m_labelCountdown )
		{
			if ( m_labelCountdown.renderer.enabled && !m_activated )
			{
				// The count is rounded up, so 2.3 seconds left shows as 3.
				string text = "Starting in " + Mathf.CeilToInt( m_countdownToLevel ) + " ...";
				m_labelCountdown.GetComponent<SpriteText>().Text = text;
			}
			else
			{
				m_labelCountdown.GetComponent<SpriteText>().Text = string.Empty;
			}
		}

		// m_activated makes this fire only once per activation, and it also blanks the countdown
		// label.
		if ( m_countdownToLevel <= 0f && m_hasEntered && !m_activated )
		{
			if ( m_facebookBtn )
			{
				Application.OpenURL("http://www.facebook.com/ExampleGamePage");
			}
			else if ( m_twitterBtn )
			{
				Application.OpenURL("http://twitter.com/examplestudio");
			}
			else if ( m_youtubeBtn )
			{
				Application.OpenURL("http://www.youtube.com/user/ExampleStudioChannel");
			}
			else if ( m_restoreTransactionsBtn )
			{
				if( m_inAppPurchases )
				{
					m_inAppPurchases.GetComponent<InAppPurchases>().RestoreTransactions();
				}
			}

			m_activated = true;
		}
	}
}
