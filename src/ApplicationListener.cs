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

	private static ApplicationListener instance;

	/// <summary>
	/// Made on first access, on an object kept through scene loads, so it hears Unity's
	/// application messages for the whole run.
	/// </summary>
	public static ApplicationListener Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject listenerObject = new GameObject("ApplicationListener");
				DontDestroyOnLoad(listenerObject);
				instance = listenerObject.AddComponent<ApplicationListener>();
			}
			return instance;
		}
	}

	void OnApplicationPause(bool pause)
	{
		if (pauseEvent != null)
		{
			pauseEvent(pause);
		}
	}

	void OnApplicationFocus(bool focus)
	{
		if (focusEvent != null)
		{
			focusEvent(focus);
		}
	}

	void OnApplicationQuit()
	{
		if (quitEvent != null)
		{
			quitEvent();
		}
	}
}
