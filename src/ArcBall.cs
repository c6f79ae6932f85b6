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

/// <summary>
/// Turns pointer drags into rotations: a drag turns about the axis across it (the view's left-handed
/// axes, z into the screen), or only about the vertical axis, or only about the view axis for drags
/// around the screen centre. The velocity is the drag's length in screen heights.
/// </summary>
public class ArcBall : MonoBehaviour
{
	public ArcBallRotationConstraint constraint = ArcBallRotationConstraint.None;

	public event ArcBallEventRotate rotate;

	private Vector3 lastPointerPosition;
	private bool dragging = false;

	void Update()
	{
		if (!Input.GetMouseButton(0))
		{
			dragging = false;
			return;
		}

		Vector3 pointerPosition = Input.mousePosition;
		if (dragging)
		{
			Drag(pointerPosition - lastPointerPosition);
		}
		lastPointerPosition = pointerPosition;
		dragging = true;
	}

	private void Drag(Vector3 delta)
	{
		Vector3 axis;
		float distance;

		switch (constraint)
		{
		case ArcBallRotationConstraint.OnlyHorizontal:
			// A drag to the right brings the front to the right
			axis = new Vector3(0, -Mathf.Sign(delta.x), 0);
			distance = Mathf.Abs(delta.x);
			break;
		case ArcBallRotationConstraint.Only2D:
			// The part of the drag across the line from the screen centre; counter-clockwise is positive
			Vector3 fromCentre = lastPointerPosition - new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
			float across = fromCentre.magnitude > 0 ? (fromCentre.x * delta.y - fromCentre.y * delta.x) / fromCentre.magnitude : 0;
			axis = new Vector3(0, 0, Mathf.Sign(across));
			distance = Mathf.Abs(across);
			break;
		default:
			axis = new Vector3(delta.y, -delta.x, 0);
			distance = axis.magnitude;
			break;
		}

		if (distance > 0 && rotate != null)
		{
			rotate(axis.normalized, distance / Screen.height);
		}
	}
}
