/*
 * Works as the player's ground sensor. Each frame it moves to two units below the player, and its
 * trigger callbacks turn what it overlaps into calls on the player and on level objects. Floors,
 * level pads and rollover buttons keep the player's jumped flag cleared, leaving a floor sets it,
 * and pads and buttons have their entered flag and countdown label toggled. Bouncers push the
 * player by direction, a finish object ends the level, and a MoreLevels object starts a purchase
 * followed by a two-second cooldown kept in Update.
 */
using UnityEngine;

public class JumpTrigger : MonoBehaviour 
{
	public GameObject m_player;
	GameObject m_constantObj;
	GameObject m_inAppPurchases;
	
	// Sounds
	public GameObject m_effectWoodHit;
	
	// More Levels
	float m_tryUnlockingLevelTimer = 0.0f;
	/// <summary>
	/// True while a purchase may start; a MoreLevels hit clears it and Update sets it again once
	/// the timer passes m_tryUnlockingLevelTimerMax.
	/// </summary>
	bool m_tryUnlockingLevel = true;
	float m_tryUnlockingLevelTimerMax = 2.0f;
	
	// Use this for initialization
	void Start () 
	{
		// Get Const Stats Object
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		m_inAppPurchases = GameObject.FindWithTag("InAppPurchases");
		
		// Instantiate sounds
		if(m_effectWoodHit)
		{
			// Replaces the prefab reference with a scene instance, so the floor-hit sound plays on
			// that instance.
			m_effectWoodHit = Instantiate(m_effectWoodHit) as GameObject;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(m_player)
		{
			transform.position = new Vector3(m_player.transform.position.x, m_player.transform.position.y-2.0f,m_player.transform.position.z);
		}
		
		// More Levels Timer
		if(!m_tryUnlockingLevel)
		{
			m_tryUnlockingLevelTimer += 1.0f * Time.deltaTime;
			// Counts seconds; with the default max of 2, at 60 frames per second about 121 frames
			// pass before another purchase may start.
			if(m_tryUnlockingLevelTimer > m_tryUnlockingLevelTimerMax)
			{
				m_tryUnlockingLevelTimer = 0.0f;
				m_tryUnlockingLevel = true;
			}
		}
	}
	
	/// <summary>
	/// Runs on every physics step while overlapping, so standing on any of these tags keeps jumped
	/// false, even after leaving one floor collider while still touching a neighbouring one.
	/// </summary>
	void OnTriggerStay(Collider a_object) 
	{
		// Reset Jumped variable
		if(a_object.gameObject.tag == "Floor" || a_object.gameObject.tag == "LoadLevelItem" || a_object.gameObject.tag == "RolloverBtn")
		{
			if(m_player)
			{
				m_player.GetComponent<Player>().SetJumped(false);	
			}
		}
	}
	
	void OnTriggerExit(Collider a_object)
	{
		// Set flag for entering trigger
		if(a_object.gameObject.tag == "LoadLevelItem")
		{
			// Clears the entered flag, restarts the load timer and hides the countdown, so a
			// partial countdown does not carry over to the next visit.
			a_object.gameObject.GetComponent<LoadLevelItem>().m_hasEntered = false;
			a_object.gameObject.GetComponent<LoadLevelItem>().m_loadLevelTimer = 0.0f;
			if(a_object.gameObject.GetComponent<LoadLevelItem>().m_labelCountdown)
			{
				a_object.gameObject.GetComponent<LoadLevelItem>().m_labelCountdown.renderer.enabled = false;
			}
		}
		
		if(a_object.gameObject.tag == "RolloverBtn")
		{
			a_object.gameObject.GetComponent<RolloverBtn>().HasEntered(false);
			a_object.gameObject.GetComponent<RolloverBtn>().Activate(false);
			a_object.gameObject.GetComponent<RolloverBtn>().m_loadLevelTimer = 0.0f;
			if(a_object.gameObject.GetComponent<RolloverBtn>().m_labelCountdown)
			{
				a_object.gameObject.GetComponent<RolloverBtn>().m_labelCountdown.renderer.enabled = false;
			}
		}
		
		// Set flag for jumping states
		if(a_object.gameObject.tag == "Floor")
		{
			// Leaving a floor marks the player as jumped even without a jump press, such as when
			// walking off an edge.
			if(m_player)
			{
				m_player.GetComponent<Player>().SetJumped(true);	
			}
		}
	}
	
	void OnTriggerEnter(Collider a_object) 
	{
		// Set flag for entering trigger
		if(a_object.gameObject.tag == "LoadLevelItem")
		{
			a_object.gameObject.GetComponent<LoadLevelItem>().m_hasEntered = true;
			if(a_object.gameObject.GetComponent<LoadLevelItem>().m_labelCountdown)
			{
				a_object.gameObject.GetComponent<LoadLevelItem>().m_labelCountdown.renderer.enabled = true;
			}
		}
		
		// Set flag for entering trigger
		if(a_object.gameObject.tag == "RolloverBtn")
		{
			a_object.gameObject.GetComponent<RolloverBtn>().HasEntered(true);
			if(a_object.gameObject.GetComponent<RolloverBtn>().m_labelCountdown)
			{
				a_object.gameObject.GetComponent<RolloverBtn>().m_labelCountdown.renderer.enabled = true;
			}
		}
			
		// Bouncer hit
		if(a_object.gameObject.tag == "Bouncer")
		{
			// force visual indicator
			a_object.GetComponent<ObjectBouncer>().PlayAnimation();
			
			// Any direction string other than "forwards" or "backwards" falls through to the plain
			// BouncerHit.
			if(a_object.GetComponent<ObjectBouncer>().GetBounceDirection() == "forwards")
			{
				print("forwards");
				if(m_player)
				{
					m_player.GetComponent<Player>().BouncerHitForwards();	
				}	
			}
			else if(a_object.GetComponent<ObjectBouncer>().GetBounceDirection() == "backwards")
			{
				if(m_player)
				{
					m_player.GetComponent<Player>().BouncerHitBackwards();	
				}
			}
			else
			{
				if(m_player)
				{
					m_player.GetComponent<Player>().BouncerHit();	
				}
			}
		}
		
		// Play wood hit noise routine
		if(a_object.gameObject.tag == "Floor")
		{
			if(m_effectWoodHit)
			{
				// Does not restart the clip while it is still sounding from an earlier floor
				// contact.
				if(!m_effectWoodHit.audio.isPlaying)
				{
					m_effectWoodHit.audio.Play();	
				}
			}
		}
		
		// Level end
		if(a_object.gameObject.tag == "Finish")
		{
			GameObject.FindWithTag("Scripts").GetComponent<InGameGUI>().Finish();
		}
		
		// More Levels
		if(a_object.gameObject.tag == "MoreLevels")
		{
			int index = a_object.gameObject.GetComponent<MoreLevels>().m_IAPIndex;
			// Needs a found ConstantObj and an open cooldown; clearing the flag makes Update wait
			// two seconds before another try.
			if(m_constantObj && m_tryUnlockingLevel)
			{
				m_constantObj.GetComponent<ConstantObj>().ItemPurchase(index);	
				m_tryUnlockingLevel = false;
			}
		}
	}
}
