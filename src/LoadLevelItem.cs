/*
 * Drives a level-select pad. While the entered flag, which JumpTrigger sets and clears, is true,
 * the pad rises by m_raiseBy and a three-second countdown runs; otherwise it sinks back and the
 * countdown resets. When the countdown reaches zero on an unlocked pad, the level number is passed
 * to ConstantObj and the scene named "Level" plus that number is loaded. Start reads saved stars
 * and unlock state from ConstantObj and fixes the raised height, so SetLevel and SetRaiseBy must
 * be called before Start runs.
 */
using UnityEngine;

public class LoadLevelItem : MonoBehaviour 
{
	// Model values
	float m_raiseBy = 2.5f;
	Vector3 m_originalPos = new Vector3(0.0f,0.0f,0.0f);
	Vector3 m_raisenPos = new Vector3(0.0f,0.0f,0.0f);
	float m_speed = 10.0f;
	
	// Level details
	int m_level;
	public float m_loadLevelTimer;

	// Entering details
	public bool m_hasEntered;
	/// <summary>
	/// Set only by UnlockLevel, which needs a found ConstantObj; the load step relies on this,
	/// since it reads m_constantObj only when this flag is true.
	/// </summary>
	bool m_unlocked;
	
	// Countdown details
	float m_countdownToLevel = 3.0f;
	float m_countdownToLevelStart = 3.0f;

	// locked obj
	public GameObject m_lockedObj;
	
	// spawn point
	public GameObject m_spawnPoint;
	
	// Labels
	public GameObject m_labelLevel;
	public GameObject m_labelCountdown;
	public GameObject m_labelRecord;
	
	// Find constant obj
	GameObject m_constantObj;
	
	// Stars
	public GameObject m_star1Obj;
	public GameObject m_star2Obj;
	public GameObject m_star3Obj;
	bool m_star1ObjDestroyCollider = true;
	bool m_star2ObjDestroyCollider = true;
	bool m_star3ObjDestroyCollider = true;
	
	// Locked
	bool m_lockedObjDestroyCollider = true;
	
	public void SetLevel(int a_level)
	{
		m_level = a_level;
	}
	
	public int GetLevel()
	{
		return m_level;
	}
	
	public void SetRaiseBy(float a_value)
	{
		m_raiseBy = a_value;	
	}
	
	// Use this for initialization
	void Start () 
	{	
		// Constant obj
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		
		// Original pos
		m_originalPos = transform.position;
		// Computed once here, so SetRaiseBy after Start does not change the target; for example, y
		// 1.0 with the default 2.5 gives a raised y of 3.5.
		m_raisenPos = new Vector3(m_originalPos.x, m_originalPos.y+m_raiseBy, m_originalPos.z);

		if(m_constantObj)
		{
			// Unlock level
			UnlockLevel();
			
			// Display stars if earned before
			int numStars = m_constantObj.GetComponent<ConstantObj>().GetLevelStars(m_level);
			// Stars are shown in tiers: 3 or more needs all three star objects assigned, or none
			// are shown, and 2 shows the first two.
			if(numStars >= 3)
			{
				if(m_star1Obj && m_star2Obj && m_star3Obj)
				{
					m_star1Obj.renderer.enabled = true;
					m_star2Obj.renderer.enabled = true;
					m_star3Obj.renderer.enabled = true;
				}	
			}
			else if(numStars >= 2)
			{
				if(m_star1Obj && m_star2Obj)
				{
					m_star1Obj.renderer.enabled = true;
					m_star2Obj.renderer.enabled = true;
				}	
			}
			else if(numStars >= 1)
			{
				if(m_star1Obj)
				{
					m_star1Obj.renderer.enabled = true;
				}	
			}
		}
	}
	
	/// <summary>
	/// Works only when both ConstantObj and m_labelRecord exist; otherwise the pad stays locked. It
	/// unlocks on a positive saved record, shown to two decimals (12.345 becomes "Record: 12.35"),
	/// or when this is the current level and its area is purchased.
	/// </summary>
	public void UnlockLevel()
	{
		// Unlocked level
		if(m_constantObj && m_labelRecord)
		{
			if(m_constantObj.GetComponent<ConstantObj>().IsRecordSet(m_level))
			{
				float currentBestScore = m_constantObj.GetComponent<ConstantObj>().GetBestScore(m_level);
				if(currentBestScore > 0.0f)
				{
					m_labelRecord.GetComponent<SpriteText>().Text = "Record: " + currentBestScore.ToString("F2");
					m_unlocked = true;
					if(m_lockedObj)
					{
						Destroy(m_lockedObj);
					}
				}					
			}	
			
			if(m_constantObj.GetComponent<ConstantObj>().GetCurrentLevel() == m_level && m_constantObj.GetComponent<ConstantObj>().GetHasPurchasedArea(m_level))
			{
				m_unlocked = true;
				if(m_lockedObj)
				{
					Destroy(m_lockedObj);
				}
			}
		}
	}
	
	/// <summary>
	/// Removes each star and lock collider once, tracked by its flag, then moves the pad and runs
	/// the countdown.
	/// </summary>
	void Update () 
	{
		// Destroy colliders
		if(m_star1ObjDestroyCollider && m_star1Obj && m_star1Obj.collider)
		{
			Destroy(m_star1Obj.collider);
			m_star1ObjDestroyCollider = false;
		}
		if(m_star2ObjDestroyCollider && m_star2Obj && m_star2Obj.collider)
		{
			Destroy(m_star2Obj.collider);
			m_star2ObjDestroyCollider = false;
		}
		if(m_star3ObjDestroyCollider && m_star3Obj && m_star3Obj.collider)
		{
			Destroy(m_star3Obj.collider);
			m_star3ObjDestroyCollider = false;
		}
		if(m_lockedObjDestroyCollider && m_lockedObj && m_lockedObj.collider)
		{
			Destroy(m_lockedObj.collider);
			m_lockedObjDestroyCollider = false;
		}
		
		if(m_hasEntered)
		{
			// Countdown 
			m_countdownToLevel -= 1.0f * Time.deltaTime;
			m_loadLevelTimer += 1.0f * Time.deltaTime;
			
			// Rises at m_speed units per second and snaps to the raised position on overshoot;
			// with the defaults of 10 and 2.5, the climb takes a quarter second.
			if(transform.position.y >= m_raisenPos.y)
			{
				transform.position = m_raisenPos;
			}
			else
			{
				Vector3 pos = transform.position;
				pos.y += m_speed * Time.deltaTime;
				transform.position = pos;	
			}
		}
		else
		{
			// Leaving resets the countdown fully, so every visit waits the whole three seconds.
			m_countdownToLevel = m_countdownToLevelStart;
			
			if(transform.position.y <= m_originalPos.y)
			{
				transform.position = m_originalPos;
			}
			else
			{
				Vector3 pos = transform.position;
				pos.y -= m_speed * Time.deltaTime;
				transform.position = pos;	
			}
		}
		
		
		// Update countdown to level
		if(m_labelCountdown && m_labelCountdown.renderer.enabled)
		{
			string str = "Locked";
			if(m_unlocked)
			{
				// Rounds up, so with 2.3 seconds left the label shows "Starting in 3 ...", and it
				// shows 1 just before the load.
				str = "Starting in " + Mathf.CeilToInt(m_countdownToLevel) + " ...";	
			}
			m_labelCountdown.GetComponent<SpriteText>().Text = str;
		}
		
		// Load level
		if(m_countdownToLevel <= 0.0f && m_unlocked)
		{
			// Pass level metric to const obj
			m_constantObj.GetComponent<ConstantObj>().SetLevel(m_level);
			
			// Load level
			Application.LoadLevel("Level"+m_level);			
		}
	}
}
