using UnityEngine;

// Audio feedback when the user interacts with a button.
public class BPButtonSound : UIButtonSound 
{
	/// <summary>
	/// NGUI calls this by message name, so it plays only when the hover direction matches the
	/// configured trigger.
	/// </summary>
	private void OnHover (bool isOver)
	{
		// If the script is active (enabled).
		if(enabled) 
		{
			if ((isOver && trigger == Trigger.OnMouseOver) ||
				(!isOver && trigger == Trigger.OnMouseOut))
			{
				BPAudioManager.Instance.PlaySound(audioClip);
			}
			
		}		
	}
	
	/// <summary>
	/// A press and its release both call this method, and the flag decides which trigger fires.
	/// </summary>
	private void OnPress (bool isPressed)
	{
		// If the script is active (enabled).
		if(enabled)
		{
			if ((isPressed && trigger == Trigger.OnPress) ||
				(!isPressed && trigger == Trigger.OnRelease))
			{
				BPAudioManager.Instance.PlaySound(audioClip);
			}
			
		}
	}

	private void OnClick ()
	{
		// This is checked on its own, so a click trigger never also plays on press or release.
		if (enabled && trigger == Trigger.OnClick)
		{
			BPAudioManager.Instance.PlaySound(audioClip);
		}
	}
}
