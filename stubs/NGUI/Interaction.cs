// Stand-in for NGUI's input side: UICamera's event delivery, buttons, button messages and
// sounds, and the slider. There is no raycasting here: the host says which object is touched
// through UICamera.Click, Press and Drag.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>Receives a copy of every event sent to another object.</summary>
	public static GameObject genericEventHandler;

	// Host side (not NGUI's API): a touch on the object.

	/// <summary>Touches the object and lets go: OnPress(true), OnPress(false), OnClick.</summary>
	public static void Click(GameObject go)
	{
		Press(go, true);
		Press(go, false);
		Notify(go, "OnClick", null);
	}

	public static void Press(GameObject go, bool pressed)
	{
		Notify(go, "OnPress", pressed);
	}

	public static void Drag(GameObject go, Vector2 delta)
	{
		Notify(go, "OnDrag", delta);
	}

	private static void Notify(GameObject go, string message, object arg)
	{
		if (go == null || !go.activeInHierarchy)
		{
			return;
		}
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled)
		{
			return;
		}
		go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		if (genericEventHandler != null && genericEventHandler != go)
		{
			genericEventHandler.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIButton : MonoBehaviour
{
	[SerializeField]
	private bool buttonEnabled = true;

	/// <summary>A disabled button takes no touches.</summary>
	public bool isEnabled { get { return buttonEnabled; } set { buttonEnabled = value; } }
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled)
		{
			Send();
		}
	}

	/// <summary>Sends functionName with this object to the target (this object when none).</summary>
	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonSound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }
	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
}

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	[SerializeField]
	private float rawValue = 1f;

	/// <summary>Value in 0..1; a change sends functionName with the new value to eventReceiver.</summary>
	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float newValue = Mathf.Clamp01(value);
			if (newValue == rawValue)
			{
				return;
			}
			rawValue = newValue;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, newValue, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
