/*
 * iOS device families iPad, iPhone and iPhone 5, plus None.
 */
using UnityEngine;

public enum iOSDeviceType
{
	iPad,
	iPhone,
	iPhone5,
	None
}
