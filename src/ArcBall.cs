using UnityEngine;

/// <summary>
/// Fired with the axis and speed of an arc-ball rotation.
/// </summary>
public delegate void ArcBallEventRotate(Vector3 rotationAxis, float velocity);

/// <summary>
/// Explicit values fix the stored numbers.
/// </summary>
public enum ArcBallRotationConstraint
{
	Only2D = 0,
	OnlyHorizontal = 1,
	None = 2
}
