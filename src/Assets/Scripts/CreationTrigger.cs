/*
 * One-shot trigger: the first collider tagged Player to enter makes every listed ObjectCreator
 * create or activate its objects, handing each one the shared destruction trigger.
 */
using UnityEngine;

public class CreationTrigger : MonoBehaviour 
{
	public GameObject m_destructionTrigger;
	
	public GameObject [] m_creationObjects;
	
	public GameObject [] m_activateObjects;
	
	private bool m_hasEntered = false;
	
	void OnTriggerEnter(Collider a_object) 
	{
		// m_hasEntered stops later entries from creating or activating the objects again.
		if(m_hasEntered)
		{
			return;
		}
		
		if(a_object.gameObject.tag == "Player")
		{
			m_hasEntered = true;
			
			foreach(GameObject o in m_creationObjects)
			{
				if(o)
				{
					o.GetComponent<ObjectCreator>().Create(m_destructionTrigger);
				}
			}
			
			foreach(GameObject o in m_activateObjects)
			{
				if(o)
				{
					o.GetComponent<ObjectCreator>().Activate(m_destructionTrigger);
				}
			}
		}
	}
}
