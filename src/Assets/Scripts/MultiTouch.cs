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
