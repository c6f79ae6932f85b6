/*
 * Enums for asset resolution tiers and for which folder level resources load from.
 */
using UnityEngine;

public enum ResolutionType
{
	None,
	SD,
	HD,
	SHD
}

public enum ResourceType
{
	ResourceFolder,
	StreamingAssetsFolder
};
