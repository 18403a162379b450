/*
 * A rating star that is hidden at Start and appears m_showDelay seconds after Show. Filled stars
 * also play a child particle effect, a looping scale pulse and their sound; empty stars only
 * become visible.
 */
using UnityEngine;
using System.Collections;

public class Star : MonoBehaviour 
{
	public	bool		m_isEmpty		= false;

	public	GameObject	m_pfxOnShow		= null;
	
	public	float		m_showDelay			= 0f;
	/// <summary>
	/// This timer is never reset, so after the first reveal, a later Show takes effect on the next
	/// frame.
	/// </summary>
	private	float		m_showTimer			= 0f;

	private	bool		m_show				= false;

	// Use this for initialization
	void Start () 
	{
		if ( m_pfxOnShow )
		{
			// The particle prefab is replaced by a child copy placed one unit lower in z, which
			// stays stopped until the star shows.
			m_pfxOnShow = Instantiate( m_pfxOnShow, 
			                               new Vector3(transform.position.x, transform.position.y, transform.position.z - 1), 
			                               m_pfxOnShow.transform.rotation ) as GameObject;
			m_pfxOnShow.transform.parent = transform;
		}

		if ( m_pfxOnShow )
		{
			m_pfxOnShow.GetComponent<ParticleSystem>().Stop();
		}
	
		Hide();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if ( m_show )
		{
			m_showTimer	+= ( 1f * Time.deltaTime );
			
			if ( m_showTimer > m_showDelay )
			{
				transform.renderer.enabled	= true;
				
				if ( !m_isEmpty )
				{
					if ( m_pfxOnShow )
					{
						m_pfxOnShow.GetComponent<ParticleSystem>().Play();
					}
					
					Hashtable iTweenParams = iTween.Hash(	
					                                     		"scale",			new Vector3( 1.05f, 1.05f, 1f ),
					                                     		"time",				0.2f,
							                             		"easetype",			iTween.EaseType.easeOutCirc,
					                                     		"looptype",			iTween.LoopType.pingPong,
								                                 "ignoretimescale",  true
					                                 		 );
					// Stopping earlier tweens and resetting the scale keeps repeated shows from
					// stacking the pulse. ignoretimescale lets the pulse run whatever the time
					// scale is.
					iTween.Stop( gameObject );
					transform.localScale = new Vector3( 1f, 1f, 1f );
					iTween.ScaleTo( gameObject, iTweenParams );

					if ( audio )
					{
						audio.Play();
					}
				}
				
				m_show 			= false;
			}
		}
	}
	
	private void Hide()
	{
		transform.renderer.enabled			= false;
	
		GetComponent<UIButton>().controlIsEnabled	= false;
	}
	
	public void Show()
	{
		m_show = true;
	}
}
