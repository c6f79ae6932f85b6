using UnityEngine;

/// <summary>
/// This class manages GUI element displaying the current level number
/// over the total amount of levels in this level pack. Besides managing
/// this class also can update localization strings for the label.
/// It sets arguments for current localization string - by default it expects
/// this pattern format: {0}/{1}.
/// </summary>
public class GUILevelNumberPanel : MonoBehaviour {

    /// <summary>
    /// Level number label reference.
    /// </summary>
    public UILabel
        label;
    
    private int
        totalLevelsNumber;
    
    private int
        currentLevelNumber;

    /// <summary>
    /// Sets the total number of levels (should be done first).
    /// </summary>
    public void SetTotalLevelsNumber(int totalLevels)
    {
        totalLevelsNumber = totalLevels;
        // UpdateLabel reloads the pattern from the localization key each time. The last call
        // therefore shows both stored numbers, and the number not yet set shows as 0.
        UpdateLabel();
    }
    
    /// <summary>
    /// Sets the level number (should be done second).
    /// </summary>
    public void SetLevelNumber(int levelNumber)
    {
        currentLevelNumber = levelNumber;
        UpdateLabel();
    }
    
    /// <summary>
    /// This method will update label and corresponding localization text
    /// by replacing arguments.
    /// </summary>
    private void UpdateLabel()
    {
        var localizationBehaviour = label.GetComponent<BPLocalize>();
        if (localizationBehaviour != null)
        {
            localizationBehaviour.Localize(LocalizationManager.Instance);
            // Localize resets label.text to the pattern before formatting. For example, "{0}/{1}"
            // with 4 and 20 gives "4/20". A label without BPLocalize is not updated.
            localizationBehaviour.UpdateLocalisationText(string.Format(label.text, currentLevelNumber, totalLevelsNumber));
        }
    }
}
