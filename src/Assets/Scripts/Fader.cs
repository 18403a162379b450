/*
 * Makes an object vanish and return in a loop after the player touches it. A collision with an
 * object tagged "PlayerScript" starts the fade-out timer, Hide then turns off the collider and
 * renderer, and after m_fadeInTimeMax Show turns both back on.
 */
using UnityEngine;

public class Fader : MonoBehaviour 
{
	public float m_fadeOutTimeMax = 1.5f;
	private float m_fadeOutTime = 0.0f;
	private bool m_fadeOut = false;	
	
	public float m_fadeInTimeMax = 1.5f;
	private float m_fadeInTime = 0.0f;
	private bool m_fadeIn = false;	
	
	void Update()
	{
		if(m_fadeOut)
		{
			m_fadeOutTime += (1.0f) * Time.deltaTime;
			
			// With the defaults of 1.5 s each, the object disappears 1.5 s after contact and comes
			// back 1.5 s later.
			if(m_fadeOutTime >= m_fadeOutTimeMax)
			{
				Hide();	
			}
		}
		
		if(m_fadeIn)
		{
			m_fadeInTime += (1.0f) * Time.deltaTime;
			
			if(m_fadeInTime >= m_fadeInTimeMax)
			{
				Show();		
			}
		}
	}
	
	void OnCollisionEnter(Collision a_collision)
	{
		if(a_collision.gameObject.tag == "PlayerScript")
		{
			m_fadeOut = true;		
		}
	}
	
	void Hide()
	{
		m_fadeInTime = 0.0f;		
		
		// With the collider disabled nothing can touch the object while it is hidden, so no new
		// fade-out starts until Show.
		GetComponent<BoxCollider>().enabled = false;
		transform.renderer.enabled = false;
		m_fadeOut = false;
		
		m_fadeIn = true;
	}
	
	void Show()
	{
		m_fadeOutTime = 0.0f;		
		
		GetComponent<BoxCollider>().enabled = true;
		transform.renderer.enabled = true;
		m_fadeIn = false;
	}
}
