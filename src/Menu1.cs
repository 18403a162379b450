/*
 * Draws the main menu with immediate-mode GUI. Every coordinate is laid out for a 1024x768 screen
 * and scaled by m_screenRatio, the per-axis ratio of the real screen to that base, which Start
 * computes. OnGUI switches GUI.skin between groups of controls and picks the large or small skin
 * set by a 960-pixel width cut-off, so each button uses the skin set just before it. Four level
 * buttons load their scenes and a column of skinned link buttons opens external pages. Desktop or
 * web builds in windowed mode also get a fullscreen button that switches and reloads the menu.
 */
using UnityEngine;

public class Menu1 : MonoBehaviour
{
	/// <summary>
	/// Skins for screens at least 960 wide; each is applied only when assigned, otherwise the skin
	/// set before it stays in effect.
	/// </summary>
	public GUISkin m_GUISkin1024;
	public GUISkin m_GUISkin1024Advert;
	public GUISkin m_GUISkin1024Facebook;
	public GUISkin m_GUISkin1024Twitter;
	public GUISkin m_GUISkin1024Youtube;
	
	/// <summary>
	/// Small-screen counterparts, used below a width of 960.
	/// </summary>
	public GUISkin m_GUISkin480;
	public GUISkin m_GUISkin480Advert;
	public GUISkin m_GUISkin480Facebook;
	public GUISkin m_GUISkin480Twitter;
	public GUISkin m_GUISkin480Youtube;
	
	public Texture2D m_backgroundTexture;
	
	// Stats
	float m_bestTimeLevel1;
	float m_bestTimeLevel2;
	float m_bestTimeLevel3;
	float m_bestTimeLevel4;
	
	// Sound
	public GameObject m_song;
	public GameObject m_effectButtonClick;
	
	/// <summary>
	/// Screen size divided by m_baseScreenResolution per axis; for example, 480x320 gives 0.46875
	/// by about 0.4167.
	/// </summary>
	Vector2 m_screenRatio;
	public Vector2 m_baseScreenResolution = new Vector2(1024.0f,768.0f);
	
	public Vector2 GetScreenRatio()
	{
		return m_screenRatio;
	}
	/// <summary>
	/// Scales a base-layout vector by the ratio; Vector2 is a struct, so the caller's value changes
	/// only through the return.
	/// </summary>
	public Vector2 CorrectSizeBasedOnRatio(Vector2 a_vector)
	{
		a_vector.x = a_vector.x * m_screenRatio.x;
		a_vector.y = a_vector.y * m_screenRatio.y;
		
		return a_vector;
	}
	
	public float CorrectSizeBasedOnRatioX(float a_num)
	{
		a_num = a_num * m_screenRatio.x;
		return a_num;
	}
	public float CorrectSizeBasedOnRatioY(float a_num)
	{
		a_num = a_num * m_screenRatio.y;
		return a_num;
	}
	
	/// <summary>
	/// Ignores the incoming values and returns half the screen width and height.
	/// </summary>
	public Vector2 GetScreenCenter(Vector2 a_vector)
	{
		a_vector.x = Screen.width*0.5f;
		a_vector.y = Screen.height*0.5f;
		
		return a_vector;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Get Consant obj
		GameObject constObj = GameObject.FindWithTag("Stats");
		
		// Get screen ratio
		m_screenRatio.x = Screen.width/m_baseScreenResolution.x;
		// Screen.height is an int but the divisor is a float, so this is float division.
		m_screenRatio.y = Screen.height/m_baseScreenResolution.y;
		
		// Show banner ad
		AdBinding.fireHideShowEvents(true);
		
		// Start sounds
		if(m_effectButtonClick)
		{
			// Replaces the prefab with a scene instance that every click handler below plays.
			m_effectButtonClick = Instantiate(m_effectButtonClick) as GameObject;	
		}
		if(m_song)
		{
			m_song = Instantiate(m_song) as GameObject;
			// The song starts only when it is not already playing.
			if(!m_song.audio.isPlaying){
				m_song.audio.Play();
			}
		}
	}
	
	void Update()
	{
		// Escape recomputes the ratio for the current screen size and then reloads the Menu1
		// scene.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Update screen resolution
			m_screenRatio.x = Screen.width/m_baseScreenResolution.x;
			m_screenRatio.y = Screen.height/m_baseScreenResolution.y;
			Application.LoadLevel("Menu1");
		}
	}
	
	// Draw the menu
	void OnGUI () 
	{
		// Main menu
		if(Screen.width >= 960)
		{
			// At widths of 960 or more the large skin is used; below that the small one.
			if(m_GUISkin1024)
			{
				GUI.skin = m_GUISkin1024;
			}
		}
		else
		{
			if(m_GUISkin480)
			{
				GUI.skin = m_GUISkin480;
			}
		}
		
		// Ad background
		if(m_backgroundTexture)
		{
			// The background spans the full 1024x768 base, so after scaling it fills the screen.
			Vector2 imageSize = new Vector2(1024.0f,768.0f);
			imageSize = CorrectSizeBasedOnRatio(imageSize);
			GUI.DrawTexture(new Rect(0.0f,0.0f,imageSize.x,imageSize.y), m_backgroundTexture);
		}
		
		// Level buttons
		Vector2 pos = new Vector2(100.0f,75.0f);
		Vector2 size = new Vector2(330.0f,50.0f);
		Vector2 description = new Vector2(size.x,size.y);
		// The best-time column starts 30 units right of the buttons: 100 + 330 + 30 = 460 before
		// scaling, on the same y as pos.
		Vector2 bestTimePos = new Vector2(pos.x+size.x+30.0f,pos.y);
		
		// Advert
		Vector2 advertPos = new Vector2(490.0f,10.0f);
		Vector2 advertSize = new Vector2(380.0f,50.0f);
		
		// Descriptions fix
		float postDescriptionYFix = CorrectSizeBasedOnRatioY(0.0f);
		
		// Ratio Calculations
		pos = CorrectSizeBasedOnRatio(pos);
		size = CorrectSizeBasedOnRatio(size);
		description = CorrectSizeBasedOnRatio(description);
		bestTimePos = CorrectSizeBasedOnRatio(bestTimePos);
		advertPos = CorrectSizeBasedOnRatio(advertPos);
		// Every layout value is scaled only after the base offsets are summed; the website button
		// below sits half its height under advertPos, at y 35 in base units.
		advertSize = CorrectSizeBasedOnRatio(advertSize);
		
		
		// Website
		if(GUI.Button(new Rect(advertPos.x,advertPos.y+(advertSize.y/2.0f),advertSize.x,advertSize.y), "www.jumpgame.example"))
		{
			Application.OpenURL("http://www.jumpgame.example");
		}		
		
		// Level selection
		if(GUI.Button(new Rect(pos.x,pos.y+size.y,size.x,size.y), "Level 1 - EASY"))
		{
			// The click sound plays only if idle, so rapid clicks do not restart it; the same
			// guard precedes every button action below.
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			AdBinding.createAdBanner(false);
			
			Application.LoadLevel("Level1");			
		}
		// Rows are (pos.y + size.y) times the row number, so at 1024x768 the four level buttons
		// sit at y 125, 250, 375 and 500.
		if (GUI.Button (new Rect (pos.x, (pos.y+size.y)*2, size.x, size.y), "Level 2 - MEDIUM")) 
		{
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			AdBinding.createAdBanner(false);
			
			Application.LoadLevel("Level2");	
		}
		if (GUI.Button (new Rect (pos.x, (pos.y+size.y)*3, size.x, size.y), "Level 3 - HARD")) {
			
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			AdBinding.createAdBanner(false);
			
			Application.LoadLevel("Level3");	
		}
		if (GUI.Button (new Rect (pos.x, (pos.y+size.y)*4, size.x, size.y), "Level 4 - EXTREME")) {
			
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			AdBinding.createAdBanner(false);
			
			Application.LoadLevel("Level4");
		}
		
		// Best times
		float xFix = 275.0f;
		// The {00:00.00} item means argument 0 with format 00.00, so 5.5 seconds becomes "Best
		// Time: 05.50".
		string btl1 = "Best Time: " + string.Format("{00:00.00}",m_bestTimeLevel1);
		// Width grows 2 base units per character: that 16-character string gives 275 + 32 = 307
		// before scaling.
		float labelWidth = xFix + (btl1.Length*2.0f);
		labelWidth = CorrectSizeBasedOnRatioX(labelWidth);
		float descYFix = CorrectSizeBasedOnRatioY(50.0f);
		if(m_bestTimeLevel1 > 0.0f)
		{
			// Lands on the same 125 base row as the first button; postDescriptionYFix is 0 scaled,
			// so it subtracts nothing.
			GUI.Label(new Rect(bestTimePos.x,bestTimePos.y+description.y-postDescriptionYFix,labelWidth,descYFix), btl1);
		}
		
		// Best time 2
		string btl2 = "Best Time: " + string.Format("{00:00.00}",m_bestTimeLevel2);
		labelWidth = xFix + (btl2.Length*2.0f);
		labelWidth = CorrectSizeBasedOnRatioX(labelWidth);
		if(m_bestTimeLevel2 > 0.0f)
		{
			GUI.Label(new Rect(bestTimePos.x,(bestTimePos.y+description.y)*2-postDescriptionYFix,labelWidth,descYFix), btl2);
		}
		
		// Best time 3
		string btl3 = "Best Time: " + string.Format("{00:00.00}",m_bestTimeLevel3);
		labelWidth = xFix + (btl3.Length*2.0f);
		labelWidth = CorrectSizeBasedOnRatioX(labelWidth);
		if(m_bestTimeLevel3 > 0.0f)
		{
			GUI.Label(new Rect(bestTimePos.x,(bestTimePos.y+description.y)*3-postDescriptionYFix,labelWidth,descYFix), btl3);
		}
		
		// Best time 4
		string btl4 = "Best Time: " + string.Format("{00:00.00}",m_bestTimeLevel4);
		labelWidth = xFix + (btl4.Length*2.0f);
		labelWidth = CorrectSizeBasedOnRatioX(labelWidth);
		if(m_bestTimeLevel4 > 0.0f)
		{
			GUI.Label(new Rect(bestTimePos.x,(bestTimePos.y+description.y)*4-postDescriptionYFix,labelWidth,descYFix), btl4);
		}
		
		// Advert skin settings
		if(Screen.width >= 960)
		{
			// From here each button group sets its own skin first, so the text-less buttons that
			// follow draw with that skin's images.
			if(m_GUISkin1024Advert)
			{
				GUI.skin = m_GUISkin1024Advert;
			}
		}
		else
		{
			if(m_GUISkin480Advert)
			{
				GUI.skin = m_GUISkin480Advert;
			}
		}
		
		// Advert 
		Vector2 advertButtonPos = new Vector2(82.0f,602.0f);
		// A wide banner near the bottom, spanning 82 to 956 across and 602 to 739 down in base
		// units.
		Vector2 advertButtonSize = new Vector2(874.0f,137.0f);
		
		// Ratio Fixes
		advertButtonPos = CorrectSizeBasedOnRatio(advertButtonPos);
		advertButtonSize = CorrectSizeBasedOnRatio(advertButtonSize);
		
		if(GUI.Button(new Rect(advertButtonPos.x,advertButtonPos.y,advertButtonSize.x,advertButtonSize.y), "")) 
		{
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			Application.OpenURL("https://market.android.com/details?id=com.example.android.game");
		}
			
		// Facebook skin settings
		if(Screen.width >= 960)
		{
			if(m_GUISkin1024Facebook)
			{
				GUI.skin = m_GUISkin1024Facebook;
			}
		}
		else
		{
			if(m_GUISkin480Facebook)
			{
				GUI.skin = m_GUISkin480Facebook;
			}
		}
		
		// Facebook
		float paddingLeftDash = 30.0f;
		
		// The link buttons share one 117x118 size at x 840, stacked with 30 units of padding at y
		// 140, 288 and 436 before scaling.
		float ldx = 840.0f;
		float ldy = 140.0f;
		float lwidth = 117.0f;
		float lheight = 118.0f;
		
		Vector2 likeDashPos = new Vector2(ldx,ldy);
		Vector2 likeDashSize = new Vector2(lwidth,lheight);
		
		// Ratio Fixes
		likeDashPos = CorrectSizeBasedOnRatio(likeDashPos);
		likeDashSize = CorrectSizeBasedOnRatio(likeDashSize);
		
		if(GUI.Button(new Rect(likeDashPos.x,likeDashPos.y,likeDashSize.x,likeDashSize.y),"")) 
		{
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			Application.OpenURL("http://www.facebook.com/JumpGameExample");
		}
		
		// Twitter
		// Twitter Skin
		if(Screen.width >= 960)
		{
			if(m_GUISkin1024Twitter)
			{
				GUI.skin = m_GUISkin1024Twitter;
			}
		}
		else
		{
			if(m_GUISkin480Twitter)
			{
				GUI.skin = m_GUISkin480Twitter;
			}
		}
		
		// The position is rebuilt from base units and scaled again, while likeDashSize keeps its
		// already scaled value.
		likeDashPos = new Vector2(ldx,ldy+lheight+paddingLeftDash);
		likeDashPos = CorrectSizeBasedOnRatio(likeDashPos);
		
		if(GUI.Button(new Rect(likeDashPos.x,likeDashPos.y,likeDashSize.x,likeDashSize.y),"")) 
		{
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			Application.OpenURL("http://twitter.com/examplestudio");
		}
		
		// Youtube
		// Youtube Skin
		if(Screen.width >= 960)
		{
			if(m_GUISkin1024Youtube)
			{
				GUI.skin = m_GUISkin1024Youtube;
			}
		}
		else
		{
			if(m_GUISkin480Youtube)
			{
				GUI.skin = m_GUISkin480Youtube;
			}
		}
		
		likeDashPos = new Vector2(ldx,ldy+((lheight+paddingLeftDash)*2.0f));
		likeDashPos = CorrectSizeBasedOnRatio(likeDashPos);
		
		if(GUI.Button(new Rect(likeDashPos.x,likeDashPos.y,likeDashSize.x,likeDashSize.y),"")) 
		{
			if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
			{
				m_effectButtonClick.audio.Play();	
			}
			
			Application.OpenURL("http://www.youtube.com/user/examplestudio");
		}
		
		
		// Desktop and web platforms only
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			// The fullscreen button appears only in windowed mode on the listed desktop, editor
			// and web players.
			if(Screen.fullScreen == false)
			{
				// Set active state for buttons
				if(Screen.width >= 960)
				{
					if(m_GUISkin1024)
					{
						GUI.skin = m_GUISkin1024;
					}
				}
				else
				{
					if(m_GUISkin480)
					{
						GUI.skin = m_GUISkin480;
					}
				}
				
				// Used as the button size, 130x50 base units, not as a position.
				Vector2 posFS = new Vector2(130.0f,50.0f);
				
				// Ratio Fix
				posFS = CorrectSizeBasedOnRatio(posFS);
				
				// Right-aligned: screen width minus the scaled button width and a 6-unit margin,
				// with the same margin from the top.
				if(GUI.Button (new Rect (Screen.width-posFS.x-CorrectSizeBasedOnRatioX(6.0f), CorrectSizeBasedOnRatioY(6.0f), posFS.x, posFS.y), "Fullscreen")) 
				{
					if(m_effectButtonClick && !m_effectButtonClick.audio.isPlaying)
					{
						m_effectButtonClick.audio.Play();	
					}
					
					// Switches to fullscreen and reloads the Menu1 scene; once fullscreen, the
					// check above hides this button.
					Screen.fullScreen = true;
					Application.LoadLevel("Menu1");
				}
			}
		}
	}
}
