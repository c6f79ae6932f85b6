/*
 * UpdateState sets the label's BPLocalize key to the on or off string and relocalizes it. Nothing
 * happens if the label or its BPLocalize is missing, or if either key is null or empty.
 */
using System;
using UnityEngine;

public class GUIOptionsAudoToggleButton : MonoBehaviour
{
	public UILabel label = null;
	public string stateOnString = "STATE ON";
	public string stateOffString = "STATE OFF";

	public virtual void UpdateState(Boolean state)
	{	
		if(label == null || stateOnString == null || stateOffString ==null || stateOnString.Length==0 || stateOffString.Length==0)
		{
			return;
		}

		BPLocalize aBPLocalize = label.GetComponent<BPLocalize>();
		
		if(aBPLocalize != null)
		{
			if(state)
			{
				aBPLocalize.wordKey = stateOnString;
			} 
			else
			{
				aBPLocalize.wordKey = stateOffString;
			}

			aBPLocalize.Localize(LocalizationManager.Instance);
		}
	}
}
