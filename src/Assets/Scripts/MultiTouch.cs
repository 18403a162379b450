/*
 * Routes input to scene objects by raycasting from the main camera. Each touch that begins sends
 * "FingerBegin" with its Touch to every object hit, and a left mouse press sends "MouseDown".
 * Finger and EndTouchInfo are plain holders for a touch and a moved flag, and Finger also holds a
 * list of colliders.
 */
using System.Collections;
using UnityEngine;

public class Finger
{
	public Touch touch;
	public bool moved = false;
	public ArrayList colliders = new ArrayList();
}

public class EndTouchInfo
{
	public Touch touch;
	public bool moved;
	
	public EndTouchInfo (Touch touch, bool moved)
	{
		this.touch = touch;
		this.moved = moved;
	}
}

public class MultiTouch : MonoBehaviour
{
	void Update()
	{
		// Touches tell what they begin on
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			
			if(touch.phase == TouchPhase.Began)
			{
				// RaycastAll returns every collider along the ray, not just the nearest, so
				// objects behind others also get the message.
				foreach(RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0.0f))))
				{
					hit.collider.gameObject.SendMessage("FingerBegin", touch);
				}
			}
		}
		
		// Left click
		if(Input.GetMouseButtonDown(0))
		{
			foreach(RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition)))
			{
				hit.collider.gameObject.SendMessage("MouseDown");
			}
		}
	}
}
