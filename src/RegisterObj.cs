/*
 * When the flag is set, Start hands this object to the Retry-tagged RetryTrigger, which destroys
 * it on the next reset.
 */
using UnityEngine;

public class RegisterObj : MonoBehaviour 
{
	public	bool 	m_registerWithRetryTrigger		= false;

	// Use this for initialization
	void Start () 
	{
		if ( m_registerWithRetryTrigger )
		{
			GameObject retryObj = GameObject.FindWithTag("Retry");
			if ( retryObj )
			{
				retryObj.GetComponent<RetryTrigger>().RegisterObjToDestroyOnReset( gameObject );
			}
		}
	}
}
