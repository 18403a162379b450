/*
 * Sets the text of the assigned SpriteText object, if any.
 */
using UnityEngine;

public class LevelBlocker : MonoBehaviour {
	public GameObject m_text;
	
	public void SetText(string a_str)
	{
		if(m_text)
		{
			m_text.GetComponent<SpriteText>().Text = a_str;	
		}
	}
}
