/*
 * Button that restarts the current level by asking the persistent ConstantObj to reload the scene
 * named after its level number.
 */
using UnityEngine;

public class BtnRefresh : MonoBehaviour 
{
	GameObject m_constantObj;
	
	// Use this for initialization
	void Start () 
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");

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
				m_constantObj.GetComponent<ConstantObj>().ResetLevel();				
			}
		}
	}
}
