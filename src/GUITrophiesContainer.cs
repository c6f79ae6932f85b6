/*
 * Pages container for trophies, adding nothing to GUIPagesContainer.
 */
using UnityEngine;

public class GUITrophiesContainer : GUIPagesContainer
{
}
