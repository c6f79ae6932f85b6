/*
 * A game-screen panel element that shows how many solutions remain and ties the button's enabled
 * state to its visibility. SetSolutionsNumber stores the count and relocalizes the label, choosing
 * one key and page for a positive count and another for zero or below. It then fills the count
 * into the localized text as {0}. Start hides the whole object when the build settings turn
 * solutions off.
 */
using UnityEngine;

/// <summary>
/// This class extends <see cref="GUIGameScreenPanelElement"/>
/// with additional abilities to control labels text.
/// </summary>
public class GUISolutionsButton : GUIGameScreenPanelElement {
    
    /// <summary>
    /// Solutions number label.
    /// </summary>
    public UILabel
        label;
    
    /// <summary>
    /// Local string number of solutions left.
    /// </summary>
    public string
        localStringNumberOfSolutionsLeft = "BUTTON_USE_HINTS";

    /// <summary>
    /// Localization page identifier.
    /// </summary>
    public LocalizationPages 
        localisationPage = LocalizationPages.GameScreen;

    /// <summary>
    /// Key used instead of localStringNumberOfSolutionsLeft once the count is zero or below; it is
    /// read from localisationPageNoSolutionsLeft.
    /// </summary>
    public string
        localStringNoSolutionsLeft = "BUTTON_BUY_HINTS";

    public LocalizationPages localisationPageNoSolutionsLeft = LocalizationPages.MainMenu;
    
    private int solutionsNumber;
    
    public void Start()
    {
        if (!BuildSettings.Instance.AreSolutionsEnabled())
        {
            NGUITools.SetActive(this.gameObject, false);
        }
    }
    
    /// <summary>
    /// Enables the button before the base show runs, and returns the base duration unchanged.
    /// </summary>
    public override float Show()
    {
        EnableButton();
        return base.Show();
    }

    /// <summary>
    /// Disables the button first, so it cannot be pressed while the base hide plays out.
    /// </summary>
    public override float Hide(bool instantly = false)
    {
        DisableButton();
        return base.Hide(instantly);
    }

    /// <summary>
    /// Sets the solutions number.
    /// </summary>
    /// <param name="newSolutionsNumber">New solutions number.</param>
    public void SetSolutionsNumber(int newSolutionsNumber)
    {
        solutionsNumber = newSolutionsNumber;
        UpdateLabel();
    }

    private void UpdateLabel()
    {
        // Without a label nothing is redrawn, but SetSolutionsNumber has already stored the count.
        if (label == null)
        {
            return;
        }
        
        BPLocalize localizationBehaviour = label.GetComponent<BPLocalize>();

        if (localizationBehaviour != null) 
        {
            // Zero and negative counts both take the no-solutions key and page.
            if (solutionsNumber > 0) 
            {
                localizationBehaviour.wordKey = localStringNumberOfSolutionsLeft;
                localizationBehaviour.page = this.localisationPage;
            } 
            else 
            {
                localizationBehaviour.wordKey = localStringNoSolutionsLeft;
                localizationBehaviour.page = this.localisationPageNoSolutionsLeft;
            }

            localizationBehaviour.Localize(LocalizationManager.Instance);
            // The count is formatted into label.text as it stands after Localize, so these two
            // calls must stay in this order. With a count of 3, a {0} in that text becomes 3.
            localizationBehaviour.UpdateLocalisationText(string.Format(label.text, solutionsNumber));
        }
    }
}
