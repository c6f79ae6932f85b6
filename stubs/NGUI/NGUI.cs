// Stand-in for the NGUI user interface package (API contract; behaviour to be filled in).
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();
	public int manualHeight = 720;
	public int activeHeight { get { return manualHeight; } }
	public static void Broadcast(string funcName, object param) { }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public virtual void MakePixelPerfect() { }
}

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None, Uncolored, Colored }
	public UIFont replacement;
	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle) { return Vector2.zero; }
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public UIFont font;
	public bool supportEncoding = true;
	public UIFont.SymbolStyle symbolStyle = UIFont.SymbolStyle.Uncolored;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1f;
}

public class UITiledSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UIPanelAlpha : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIAnchor : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled { get { return true; } set { } }
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	void Send() { }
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
	public float sliderValue;
}

public class UICamera : MonoBehaviour
{
	public static GameObject genericEventHandler;
}

public class TweenAlpha : MonoBehaviour
{
	public float delay;
	public static TweenAlpha Begin(GameObject go, float duration, float alpha) { return null; }
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}
