/*
 * A panel element with no members of its own; all of its behaviour is inherited.
 */
using UnityEngine;

public class GUIGameScreenPanelElementButton : GUIGameScreenPanelElement
{
}
