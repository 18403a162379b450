/*
 * Fades the material colour's alpha up from m_alphaStartVal. After m_nextSceneTimer seconds at
 * full opacity, it loads the named level if one is set. Example: starting from 0 at speed 2, full
 * opacity takes about half a second, followed by three more seconds.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour 
{
	private float		m_timer		= 0f;
	
	public	float		m_alphaStartVal	= 0f;

	public	string		m_loadLevel		= string.Empty;
	public	float		m_nextSceneTimer = 3.0f;
	public	bool		m_fadeInOnceOnly	= true;
	
	private	bool		m_fade				= true;
	public	float		m_fadeInSpeed		= 2.0f;
	
	Color m_color = new Color( 1f, 1f, 1f, 0f );

	// Use this for initialization
	void Awake() 
	{
		m_color = renderer.material.GetColor("_Color");	
		m_color.a = m_alphaStartVal;
		renderer.material.SetColor( "_Color", m_color );
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if( !m_fade )
		{
			return;
		}
	
		m_color.a += m_fadeInSpeed * Time.deltaTime;
		
		if( m_color.a > 1f )
		{
			m_color.a = 1f;
			
			m_timer += ( 1f * Time.deltaTime );
			if( m_timer > m_nextSceneTimer )
			{
				if( m_loadLevel != string.Empty )
				{
				    Application.LoadLevel( m_loadLevel );
				}
				
				if( m_fadeInOnceOnly )
				{
					m_fade	= false;
				}
			}
		}
		
		renderer.material.SetColor( "_Color", m_color );
	}
}
