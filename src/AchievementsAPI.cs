/*
 * Names the achievement service choices, from platform game services to a generic one.
 */
using UnityEngine;

public enum AchievementsAPI
{
	AmazonGameCircle,
	AppleGameCenter,
	Generic,
	AppleGameCenterMac,
	GooglePlayGameServicesAndroid
}
