/*
 * Where a background is aligned: at the centre or at the bottom.
 */
using UnityEngine;

public enum BackgroundAlign 
{
	Center,
	Bottom
}
