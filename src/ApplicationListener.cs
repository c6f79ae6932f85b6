using UnityEngine;

/// <summary>
/// Focus and pause events pass the new state as a flag.
/// </summary>
public delegate void ApplicationListenerFocusEvent(bool status);
public delegate void ApplicationListenerPauseEvent(bool status);
public delegate void ApplicationListenerQuitEvent();

public class ApplicationListener : MonoBehaviour
{
	public event ApplicationListenerPauseEvent pauseEvent;
	public event ApplicationListenerFocusEvent focusEvent;
	public event ApplicationListenerQuitEvent quitEvent;

	public static ApplicationListener Instance
	{
		get { return null; }
	}
}
