/*
 * Same hover selection as GUIGameModeSwitch, looked up by its own type.
 */
using UnityEngine;

public class GUILevelsStatsSwitch : GUIGameModeSwitch {


}
