// Stand-in for the NGUI user interface package: roots, widgets, fonts, atlases and panels.
// Nothing is drawn; widgets keep the values the game reads back (colour, alpha, text, scale).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();
	public int manualHeight = 720;
	public int activeHeight { get { return manualHeight; } }

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	/// <summary>Sends the message to every object under every enabled root.</summary>
	public static void Broadcast(string funcName, object param)
	{
		foreach (UIRoot root in list.ToArray())
		{
			if (root != null)
			{
				root.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	// The widget's own alpha, and the alpha the panels above it last gave it (own x panels).
	private float ownAlpha = 1f;
	private float shownAlpha = float.NaN;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public virtual void MakePixelPerfect() { }

	internal void ApplyPanelAlpha()
	{
		if (color.a != shownAlpha)
		{
			ownAlpha = color.a;
		}
		float a = ownAlpha;
		for (Transform t = transform; t != null; t = t.parent)
		{
			UIPanelAlpha panel = t.GetComponent<UIPanelAlpha>();
			if (panel != null)
			{
				a *= panel.alpha;
			}
		}
		color.a = shownAlpha = a;
	}
}

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None, Uncolored, Colored }
	public UIFont replacement;
	/// <summary>Advance of one character, in font units (the label's scale is the font size).</summary>
	public float characterAdvance = 1f;

	private static readonly Regex colorCode = new Regex(@"\[([0-9a-fA-F]{6}|-)\]");

	/// <summary>Width of the longest line and the number of lines, in font units; with encoding,
	/// colour codes such as [ff0000] and [-] take no room.</summary>
	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
	{
		if (replacement != null && replacement != this)
		{
			return replacement.CalculatePrintedSize(text, encoding, symbolStyle);
		}
		if (string.IsNullOrEmpty(text))
		{
			return Vector2.zero;
		}
		if (encoding)
		{
			text = colorCode.Replace(text, string.Empty);
		}
		string[] lines = text.Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			if (line.Length > longest)
			{
				longest = line.Length;
			}
		}
		return new Vector2(longest * characterAdvance, lines.Length);
	}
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
	[SerializeField]
	private float filled = 1f;

	public float fillAmount { get { return filled; } set { filled = Mathf.Clamp01(value); } }
}

public class UITiledSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	/// <summary>Scales the widget to its texture's size in pixels.</summary>
	public override void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			transform.localScale = new Vector3(mainTexture.width, mainTexture.height, transform.localScale.z);
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

/// <summary>Fades every widget under it: a widget shows its own alpha times the alphas of the
/// panels above it.</summary>
public class UIPanelAlpha : MonoBehaviour
{
	[SerializeField]
	private float panelAlpha = 1f;

	public float alpha
	{
		get { return panelAlpha; }
		set
		{
			panelAlpha = Mathf.Clamp01(value);
			foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
			{
				widget.ApplyPanelAlpha();
			}
		}
	}
}

public class UIAnchor : MonoBehaviour
{
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}
