/*
 * Swaps the localization key inherited from BPLocalize for one tied to the current build type,
 * when an entry matches it.
 */
using UnityEngine;

[System.Serializable]
public class BPLocalizePlatformSpecificEntry
{
	public BuildType buildType;
	public string wordKey;
}

public class BPLocalizePlatformSpecific : BPLocalize
{
	public BPLocalizePlatformSpecificEntry[] platformsKeys;
	public bool usePlatformSpecificWordKey = true;

	void Awake()
	{
		if(usePlatformSpecificWordKey)
		{
			foreach(var entry in platformsKeys)
			{
				if(entry.buildType == BuildSettings.Instance.GetBuildType())
				{
					wordKey = entry.wordKey;
					// The first matching entry wins; with no match the key already set on the
					// component stays.
					break;
				}
			}
		}
	}
}
