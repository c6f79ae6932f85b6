/*
 * Drag directions for touch navigation, and delegates for the start and stop of a drag.
 */
using UnityEngine;
using Executors;

public enum TouchNavigationDragDirection 
{
	None,
	Left,
	Right,
	Up,
	Down
}

public delegate void StartDrag();
public delegate void StopDrag();
