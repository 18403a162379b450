using UnityEngine;

public class MainCamera : MonoBehaviour {
	
	public GameObject m_player;
	public float m_cameraPosZ;
	public float m_cameraPosY = 0.3389702f;

	// Update is called once per frame
	void Update () 
	{
		if(m_player)
		{
			// Stop camera from moving down too low
			if(m_player.transform.position.y > 0.0f)
			{
				transform.position = new Vector3(transform.position.x, m_cameraPosY + m_player.transform.position.y, transform.position.z);
			}
		}
	}
}
