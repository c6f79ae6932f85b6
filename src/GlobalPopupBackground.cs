/*
 * While its object is active, makes that object NGUI's generic event handler, and hands the role
 * back to the previous handler when disabled.
 */
using UnityEngine;

public class GlobalPopupBackground : MonoBehaviour {
	
	private GameObject previousGenericEventHandler;
	
	void Start ()
	{
		RegainGenericEventHandler();
	}
	
	void OnEnable ()
	{
		RegainGenericEventHandler();
	}
	
	void OnDisable ()
	{
		LoseGenericEventHandler();
	}
	
	void RegainGenericEventHandler () 
	{
		// This check keeps Start and OnEnable, which both run at startup, from storing this object
		// as its own predecessor.
		if (UICamera.genericEventHandler != gameObject) 
		{
			previousGenericEventHandler = UICamera.genericEventHandler;
		}
		
		UICamera.genericEventHandler = gameObject;
	}
	
	void LoseGenericEventHandler ()
	{
		if (previousGenericEventHandler != gameObject) 
		{
			UICamera.genericEventHandler = previousGenericEventHandler;
		}
	}
}
