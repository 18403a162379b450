using UnityEngine;

public class MainMenuBouncerController : MonoBehaviour {
	public GameObject m_bouncerLevel;
	GameObject m_constantObj;
	int m_levelNum = 1;
	
	// Use this for initialization
	void Start () 
	{
		// Get Constant Stats Object
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		
		if(!m_bouncerLevel)
		{
			return;	
		}
		
		// Hide Bouncer Level under certain conditions
		if(m_constantObj)
		{
			m_levelNum = m_constantObj.GetComponent<ConstantObj>().GetCurrentLevel();
		}
		
		// Removes the bouncer level unless the current level exceeds 7. Without a constant object
		// the default 1 removes it.
		if(m_levelNum <= 7)
		{
			Destroy(m_bouncerLevel);
		}
	}
}
