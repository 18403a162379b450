// Stand-in for EZ GUI (a Unity GUI plug-in), which can't be had here: the
// controls the game's scripts call. A click on a button's collider, found
// by a ray from the camera, sends its delegates a TAP while it is enabled.
using System;
using System.Collections.Generic;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		RELEASE,
		RELEASE_OFF,
		TAP
	}
	
	public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class UIButton : MonoBehaviour
{
	public bool controlIsEnabled = true;
	
	[SerializeField] Color m_color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	List<EZInputDelegate> m_inputDelegates = new List<EZInputDelegate>();
	
	public Color Color
	{
		get { return m_color; }
		set { m_color = value; }
	}
	
	public void AddInputDelegate(EZInputDelegate a_delegate)
	{
		m_inputDelegates.Add(a_delegate);
	}
	
	void Update()
	{
		if(!controlIsEnabled || !Input.GetMouseButtonDown(0) || !collider || !Camera.main)
		{
			return;
		}
		foreach(RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition)))
		{
			if(hit.collider == collider)
			{
				POINTER_INFO ptr = new POINTER_INFO();
				ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
				foreach(EZInputDelegate inputDelegate in m_inputDelegates.ToArray())
				{
					inputDelegate(ref ptr);
				}
			}
		}
	}
}

// a changed text is told on the console
public class SpriteText : MonoBehaviour
{
	[SerializeField] string m_text = string.Empty;
	
	public string Text
	{
		get { return m_text; }
		set
		{
			if(value != m_text && value != string.Empty)
			{
				Console.WriteLine("[text] " + value);
			}
			m_text = value;
		}
	}
}

public class UITextField : MonoBehaviour
{
	public bool controlIsEnabled = true;
}

public class UIRadioBtn : MonoBehaviour
{
	public bool controlIsEnabled = true;
}

public class UIScrollList : MonoBehaviour
{
	public bool controlIsEnabled = true;
}
