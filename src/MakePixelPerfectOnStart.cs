/*
 * Snaps the attached widget to its pixel-perfect size on start.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class MakePixelPerfectOnStart : MonoBehaviour 
{
	void Start () 
	{
		UIWidget Wigit = GetComponent<UIWidget>();
		Wigit.MakePixelPerfect();
	}
}
