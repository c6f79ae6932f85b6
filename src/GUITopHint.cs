/*
 * Delegates for starting and stopping a drag and for a drag step measured as an angle change.
 */
using UnityEngine;

public delegate void GUITopHintEventStopDrag();
public delegate void GUITopHintEventStartDrag();
public delegate void GUITopHintEventDrag(float deltaAngle);
