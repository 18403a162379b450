/*
 * Shows an ad banner at the top of the screen through the Android ad plugin and moves a tagged
 * container down when an ad arrives. Start records the container's position, subscribes to the
 * plugin's static ad events, and creates and refreshes the banner, destroying it again if
 * m_hideBanner is set. Update requests a new ad on a timer, and the two event handlers keep
 * m_bannerActive, which GetBannerActive reads, in step with the last ad result.
 */
using UnityEngine;

public class AdMobAdverts : MonoBehaviour 
{
	public bool m_hideBanner = false;
	
	private const string adMobPublisherId = "YOUR_ADMOB_PUBLISHER_ID";
	
	private float m_refreshBannerTimer = 0.0f;
	
	public bool m_refreshBannerWithTimer = true;
	public float m_refreshBannerTimeMax = 30.0f;
	
	private bool m_bannerActive = false;

	private GameObject m_adContainer;
	/// <summary>
	/// Captured once in Start, so every received ad places the container relative to this position
	/// and not to a spot it was already moved to.
	/// </summary>
	private Vector3 m_originalAdContainerPos = new Vector3(0.0f,0.0f,0.0f);
				
	public bool GetBannerActive()
	{
		return m_bannerActive;
	}
				
	// Use this for initialization
	void Start () 
	{
		m_adContainer = GameObject.FindWithTag("AdContainer");
		
		if(m_adContainer)
		{
			m_originalAdContainerPos = m_adContainer.transform.position;
		}
		
		// Listen to all impression-related events
		AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
		AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
		
		
		// initialize AdMob with your Android publisher id
		AdMobAndroid.init( adMobPublisherId );
				
		float a_density = AdMobAndroid.getScreenDensity();
					
		// Create banner
		if(isTablet())
		{
			// The x position centers the banner: half the screen width minus half the banner width
			// scaled by density. For a phone with width 800 and density 1.5 that is 400 − 160 ×
			// 1.5 = 160.
			AdMobAndroid.createBanner( AdMobAndroidAd.IAB_BANNER, Screen.width/2 - 234 * a_density, 0 );
		}
		else
		{
			AdMobAndroid.createBanner( AdMobAndroidAd.BANNER, Screen.width/2 - 160 * a_density, 0 );
		}
			
		// Force refresh banner
		AdMobAndroid.refreshAd();
				
		// Hide banner
		AdMobAndroid.hideBanner( m_hideBanner );
		
		if(m_hideBanner)
		{
			AdMobAndroid.destroyBanner();
			print("WIPEOUT DASH: Banner Destroyed");
		}
	}
	
	// Stop listening once this object is gone
	void OnDestroy()
	{
		// The events are static, so without removing these handlers the plugin would keep calling
		// into this destroyed component.
		AdMobAndroidManager.receivedAdEvent -= receivedAdEvent;
		AdMobAndroidManager.failedToReceiveAdEvent -= failedToReceiveAdEvent;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(m_refreshBannerWithTimer)
		{
			m_refreshBannerTimer += (1.0f) * Time.deltaTime;
			
			// With the default of 30, a new ad is requested about every 30 seconds, and the timer
			// then restarts from zero.
			if(m_refreshBannerTimer > m_refreshBannerTimeMax)
			{
				AdMobAndroid.refreshAd();
				m_refreshBannerTimer = 0.0f;
				
				print("Refresh Banner");
			}
		}
	}
				
	// Listen to all impression-related events
	void receivedAdEvent() 
	{
		if(!m_hideBanner)
		{
			m_bannerActive = true;
			
			if(m_adContainer)
			{
				// The container always goes 3 units below the recorded position, so repeated ad
				// events do not keep moving it further down.
				m_adContainer.transform.position = new Vector3(m_originalAdContainerPos.x,
					                                               m_originalAdContainerPos.y - 3.0f,
				                                               m_originalAdContainerPos.z);
			}
			print("Banner Active Set to TRUE");	
		}
	}

	void failedToReceiveAdEvent( string error ) 
	{
		m_bannerActive = false;
		
		print("ERROR IS: " + error);
	}
				
	bool isTablet()
	{
		// A screen 1000 pixels wide or more counts as a tablet and gets the wider banner.
		if(Screen.width >= 1000)
		{
			return true;
		}
		return false;
	}
}
