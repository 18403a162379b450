using UnityEngine;

public class UIButtonRemoveCollider : MonoBehaviour
{
	public	bool	m_removeCollider	= true;

	// Update is called once per frame
	void Update () 
	{
		// Removes this object's collider once, on the first frame it has one.
		if ( m_removeCollider && collider )
		{
			Destroy( collider );
			m_removeCollider = false;
		}
	}
}
