/*
 * Limits on-screen keyboard autorotation to landscape-left at Start, and reports whether the
 * device's generation passes a minimum check.
 */
using UnityEngine;


public class iPhoneGameSettings : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = true;
	}
	
	void FixedUpdate()
	{
	
	}

	public bool HasMinSpecs()
	{
		// Returns false only for the iPhone and iPhone3G generations, and true for every other
		// generation value.
		if( ( iPhoneSettings.generation != iPhoneGeneration.iPhone )
		&& ( iPhoneSettings.generation != iPhoneGeneration.iPhone3G ) )
		{
			return true;
		}
		
		return false;
	}
}
