using UnityEngine;

/// <summary>
/// Shared settings asset for turning the level's layers.
/// </summary>
public class RotationSettings : ScriptableObject
{
	// Degrees turned for a drag over the screen's height
	public float rotationSpeed = 180.0f;
	// Speed added per unit of the player's rotation speed modifier (-1 to 1)
	public float rotationSpeedModification = 90.0f;
	// Layers within this many degrees of solved complete themselves (Engine sets it from the game mode)
	public float autoCompletionAngle = 10.0f;
	// Seconds the self-completion takes to turn the layers to solved
	public float autoCompletionDuration = 1.0f;
}
