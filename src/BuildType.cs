/*
 * Build flavours by store and payment model, plus a general build.
 */
using UnityEngine;

public enum BuildType
{
	AmazonPaid,
	General,
	MacAppStorePaid,
	GooglePlayPaid,
	WindowsBribeRix
}
