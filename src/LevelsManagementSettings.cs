using UnityEngine;

/// <summary>
/// Shared settings asset for building levels: layers and their starting turns.
/// </summary>
public class LevelsManagementSettings : ScriptableObject
{
	// Layers of a level in the game modes that use layers (otherwise one)
	public int numberOfLayers = 3;
	// Each layer starts turned away from solved by an angle in this range (degrees)
	public float minStartAngle = 60.0f;
	public float maxStartAngle = 150.0f;
	// Drags, and starting turns, are limited to this kind of rotation
	public ArcBallRotationConstraint rotationConstraint = ArcBallRotationConstraint.None;
}
