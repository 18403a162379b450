using UnityEngine;

public class Rotator : MonoBehaviour 
{
	public	Vector3		m_rotationAxis	= new Vector3( 0, 1, 0 );
	public	float		m_speed			= 25.0f;

	// Update is called once per frame
	void Update () 
	{
		// Turns m_speed degrees per second about the axis in local space.
		transform.Rotate( m_rotationAxis, m_speed * Time.deltaTime ); 
	}
}
