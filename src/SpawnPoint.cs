/*
 * Makes this object the player's respawn point when the PlayerScript-tagged collider enters its
 * trigger.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour 
{
	void OnTriggerEnter( Collider a_object )
	{
		if( a_object.gameObject.tag == "PlayerScript" )
		{
			if ( a_object )
			{
				a_object.GetComponent<Player>().SetSpawnPoint( gameObject );
			}
		}
	}
}
