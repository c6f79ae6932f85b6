/*
 * Turns the object -2 degrees about z every frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour {
	
	void Update () {
		transform.Rotate(new Vector3(0,0,-1) * 2);
	}
	    
}
