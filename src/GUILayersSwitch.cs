using UnityEngine;

/// <summary>
/// This class is based on <see cref="GUIGameModeSwitch"/>,
/// consult it for more details about GUI.
/// This class manages GUI element for switching between level layers.
/// Besides managing switching it also will localize label item and
/// display numbers according to mode passed.
/// Utilizes the event system - <see cref="GUIEventSelectLevelLayer"/>.
/// It invokes this event when new layer is selected, so any subscriptions
/// should be perfirmed for this event to be able to react to layer change.
/// </summary>
public class GUILayersSwitch : GUIGameModeSwitch {

    /// <summary>
    /// Sent through selectLayer by the all-layers button. It is negative, so it cannot equal a
    /// button index, which is 0 or more whenever the event fires.
    /// </summary>
    public const int
        ALL_LAYERS = -100;
    
    /// <summary>
    /// This the event for new layer selection.
    /// You should subscribe methods to it as follows:
    /// guiLayerSwitchObj.selectLayer += YourHandlingMethod;
    /// 'YourHandlingMethod' signature should be the following:
    /// private void YourHandlingMethod(int layerID).
    /// </summary>
    public event GUIEventSelectLevelLayer
        selectLayer;
    
    /// <summary>
    /// Layers labels collection that already have LocalizeBP script attached.
    /// This script will be used for label localization and setting proper numbers
    /// (according to what mode is set).
    /// </summary>
    public UILabel[]
        layersLabels;
    
    public void Start()
    {
        // without that we will have no active label color,
        // because labels receive pressed color (blue) by default
        SelectItemWithIndex(0);
        
        // Labels are numbered from 1 in array order. Every label is expected to carry BPLocalize.
        SetLayersNumbers();
    }
    
    /// <summary>
    /// Sets layers numbers on corresponding labels.
    /// </summary>
    private void SetLayersNumbers()
    {
        int layerNumber = 1;
        foreach (UILabel label in layersLabels)
        {
            // Localized first so label.text holds the pattern. For example, the third label turns
            // "Layer {0}" into "Layer 3".
            label.GetComponent<BPLocalize>().Localize(LocalizationManager.Instance, true);
            label.text = string.Format(label.text, layerNumber);
            layerNumber++;
        }
    }

    /// <summary>
    /// This method sets incoming layer as active and prevents any possible
    /// events check.
    /// </summary>
    /// <param name="layerID">
    /// Layer ID that will be set as active.
    /// </param>
    public void SetLayer(int layerID)
    {
        // Only changes the selection. selectLayer is not raised, so listeners are not told.
        SelectItemWithIndex(layerID);
    }
    
    /// <summary>
    /// This method is invoked when one of the layer swich buttons are pressed.
    /// Gets the ID of the pressed button and invokes <see cref="selectLayer"/> event.
    /// </summary>
    private void LayerButtonClick(GameObject button)
    {
        // A negative index means the button is not one of this switch's items, and the click is
        // ignored.
        var buttonIndex = this.GetButtonIndex(button);
        if (buttonIndex >= 0)
        {
            this.SelectItemWithIndex(buttonIndex);
            if (selectLayer != null)
            {
                // Listeners receive the button index as the layer ID.
                selectLayer(buttonIndex);
            }
        }
    }
    /// <summary>
    /// This method is invoked when the all layers switch buttons are pressed.
    /// Gets the ID of the pressed button and invokes <see cref="selectLayer"/> event.
    /// </summary>
    /// <param name='button'>
    /// Button.
    /// </param>
    private void AllLayersButtonClick(GameObject button)
    {
        var buttonIndex = GetButtonIndex(button);
       
        if (buttonIndex >= 0)
        {
            this.SelectItemWithIndex (buttonIndex);
            if (selectLayer != null) 
            {
               // Listeners receive ALL_LAYERS instead of the button index.
               selectLayer(ALL_LAYERS);
            }
        }
    }
}
