/*
 * One-shot trigger that, on the first entry of a collider tagged Player, calls Kill on every
 * ObjectDestructor it knows. These are the objects added at runtime through Register and those
 * linked in m_directLinkDestructionObjects.
 */
using UnityEngine;
using System.Collections;

public class DestructionTrigger : MonoBehaviour 
{
	private ArrayList m_destructionObjects = new ArrayList();
	
	public GameObject [] m_directLinkDestructionObjects;	
	
	private bool m_hasEntered = false;
	
	public void Register(GameObject a_object) 
	{
		m_destructionObjects.Add(a_object);
	}
	
	void OnTriggerEnter(Collider a_object) 
	{
		if(m_hasEntered)
		{
			return;
		}
		
		if(a_object.gameObject.tag == "Player")
		{
			m_hasEntered = true;
			
			for(int i = 0; i < m_destructionObjects.Count; i ++)
			{
				GameObject killObject = m_destructionObjects[i] as GameObject;
				
				// Entries that are null or already destroyed test false and are skipped.
				if(killObject)
				{
					killObject.GetComponent<ObjectDestructor>().Kill();
				}
			}
			
			foreach(GameObject o in m_directLinkDestructionObjects)
			{
				if(o)
				{
					o.GetComponent<ObjectDestructor>().Kill();
				}
			}
		}
	}
}
