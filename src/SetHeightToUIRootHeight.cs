/*
 * On start, sets the Y scale to the first UIRoot's manual height and, when resizeProportionaly is
 * set, scales X by the same factor; with no UIRoot the scale is unchanged.
 */
using UnityEngine;

public class SetHeightToUIRootHeight : MonoBehaviour 
{
	public bool resizeProportionaly = false;

	private void Start()
	{
		Vector3 scale = transform.localScale;
		if (UIRoot.list.Count > 0) {
			UIRoot ngui = UIRoot.list[0];
			if (ngui != null) {
				float multiplier = 1.0f;
				
				if (resizeProportionaly) {
					// Example: Y scale 2 and manual height 768 give a multiplier of 384, so X is
					// also scaled by 384.
					multiplier = ngui.manualHeight / scale.y;	
				}
				scale.y = ngui.manualHeight;
				scale.x *= multiplier;
			}
		}
		transform.localScale = scale;
	}
}
