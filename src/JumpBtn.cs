/*
 * Turns mouse-down or touch-begin messages into a Jump call on the assigned player.
 */
using UnityEngine;

public class JumpBtn : MonoBehaviour
{
	public GameObject m_player;
	
	void OnDown()
	{
		if(m_player)
		{
			m_player.GetComponent<Player>().Jump();	
		}
	}
	
	void MouseDown()
	{
		OnDown();
	}
	
	void FingerBegin(Touch evt)
	{
		OnDown();	
	}
}
