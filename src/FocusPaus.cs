/*
 * Delegate type for a drag, given as a 2D distance.
 */
using UnityEngine;

public delegate void Drag(Vector2 distance);
