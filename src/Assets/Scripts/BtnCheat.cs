/*
 * Debug button that finishes the current level through the persistent ConstantObj, with full stars
 * or none depending on m_allStars. It removes itself when that object has cheats turned off.
 */
using UnityEngine;

public class BtnCheat : MonoBehaviour 
{
	public bool m_allStars = true;
	
	GameObject m_constantObj;
	
	// Use this for initialization
	void Start () 
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		
		if(m_constantObj)
		{
			if(!m_constantObj.GetComponent<ConstantObj>().m_cheatsOn)
			{
				// Destroy takes effect later, so the return stops the input delegate from being
				// registered on a button that is about to vanish. If no ConstantObj is found, the
				// button stays but clicks do nothing.
				Destroy(transform.gameObject);
				return;
			}
		}
		
		GetComponent<UIButton>().AddInputDelegate(BtnInput);
	}
	
	void BtnInput(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || 
		   ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF ||
		   ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj)
			{
				if(m_allStars)
				{
					m_constantObj.GetComponent<ConstantObj>().NextLevelAllStars();				
				}
				else
				{
					m_constantObj.GetComponent<ConstantObj>().NextLevelNoStars();					
				}
			}
		}
	}
}
