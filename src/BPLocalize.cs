using UnityEngine;

/// <summary>
/// Puts the text of wordKey on the page into the UILabel on the same object. It answers the
/// "Localize" message that LocalizationManager sends. A disabled component keeps its label's text
/// (for labels whose script formats the text itself) unless it is forced.
/// </summary>
public class BPLocalize : MonoBehaviour
{
	public string wordKey;
	public LocalizationPages page;

	public void Localize(LocalizationManager manager)
	{
		Localize(manager, false);
	}

	public void Localize(LocalizationManager manager, bool force)
	{
		if (enabled || force)
		{
			SetLabelText(manager.Get(wordKey, page));
		}
	}

	/// <summary>
	/// Shows an already formatted text, such as the localized pattern filled with numbers.
	/// </summary>
	public void UpdateLocalisationText(string text)
	{
		SetLabelText(text);
	}

	private void SetLabelText(string text)
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null)
		{
			label.text = text;
		}
	}
}
