/*
 * Resets the level as the player passes through this trigger. On enter, player movement stops. On
 * exit, the player returns to its spawn point, every registered object is destroyed, and Spawn is
 * called on each listed spawner. Floor-tagged objects leaving the trigger are killed through their
 * ObjectDestructor.
 */
using UnityEngine;
using System.Collections;

public class RetryTrigger : MonoBehaviour 
{
	public	GameObject[]	m_spawnerObjsToReset;

	private ArrayList		m_objsToDestroy = new ArrayList();

	public void RegisterObjToDestroyOnReset( GameObject a_obj )
	{
		m_objsToDestroy.Add( a_obj );
	}

	void OnTriggerEnter( Collider a_object )
	{
		if ( a_object.gameObject.tag == "PlayerScript" )
		{
			if ( a_object )
			{
				a_object.GetComponent<Player>().StopMovement( true );
			}
		}
	}

	void OnTriggerExit( Collider a_object )
	{
		if ( a_object.gameObject.tag == "PlayerScript" )
		{
			if ( a_object )
			{
				a_object.GetComponent<Player>().PositionAtSpawnPoint();
				
				DestroyAllObjs();
				
				ResetAllObjs();
			}
		}
		
		if ( a_object.gameObject.tag == "Floor" )
		{
			if ( a_object )
			{
				a_object.GetComponent<ObjectDestructor>().Kill();
			}
		}
	}
	
	void DestroyAllObjs()
	{
		for( int i = 0; i < m_objsToDestroy.Count; i++ )
		{
			GameObject obj = m_objsToDestroy[i] as GameObject;
			
			if ( obj )
			{
				Destroy( obj );
			}
		}
		// The list is emptied after each reset, so objects must register again to be destroyed
		// next time.
		m_objsToDestroy.Clear();
	}
	
	void ResetAllObjs()
	{
		for( int i = 0; i < m_spawnerObjsToReset.Length; i++ )
		{
			GameObject obj = m_spawnerObjsToReset[i];
			
			if ( obj )
			{
				if ( obj.GetComponent<Spawner>() )
				{
					obj.GetComponent<Spawner>().Spawn();
				}
			}
		}
	}
}
