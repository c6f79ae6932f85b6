using UnityEngine;

public class BPLocalize : MonoBehaviour
{
	public string wordKey;
	public LocalizationPages page;

	public void Localize(LocalizationManager manager)
	{
	}

	public void Localize(LocalizationManager manager, bool force)
	{
	}

	public void UpdateLocalisationText(string text)
	{
	}
}
