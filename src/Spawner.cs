/*
 * Creates copies of a prefab at this object's position. With m_spawnManually set it spawns once at
 * Start; otherwise it spawns every m_spawnTime seconds, pausing while an attached ObjectCreator
 * reports inactive. Spawn can also be called from outside, and it registers each copy with an
 * optional DestructionTrigger.
 */
using UnityEngine;

public class Spawner : MonoBehaviour 
{
	public GameObject	m_objectToSpawn		= null;
	public GameObject	m_destructionTrigger	= null;
	
	public bool			m_spawnManually			= false;
	public float		m_spawnTime			= 1.0f;
	public bool			m_destroySpawnedObjOnRefresh = true;
	
	private float 		m_spawnTimer		= 0f;
	
	private GameObject	m_spawnedObj		= null;

	// Use this for initialization
	void Start () 
	{
		if ( m_spawnManually )
		{
			Spawn();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( m_spawnManually )
		{
			return;
		}

		if ( GetComponent<ObjectCreator>() && !GetComponent<ObjectCreator>().GetActive() )
		{
			return;
		}

		m_spawnTimer += ( 1f * Time.deltaTime );
		if ( m_spawnTimer > m_spawnTime )
		{
			Spawn();
			m_spawnTimer = 0f;
		}
	}
	
	public void Spawn()
	{
		// If m_destroySpawnedObjOnRefresh is false, the earlier copy stays in the scene and only
		// the reference moves to the new one.
		if ( m_spawnedObj && m_destroySpawnedObjOnRefresh )
		{
			Destroy( m_spawnedObj );
		}

		if ( m_objectToSpawn )
		{
			m_spawnedObj = Instantiate( m_objectToSpawn, transform.position, m_objectToSpawn.transform.rotation ) as GameObject;
			
			if ( m_destructionTrigger )
			{
				m_destructionTrigger.GetComponent<DestructionTrigger>().Register( m_spawnedObj );
			}
		}
	}
}
