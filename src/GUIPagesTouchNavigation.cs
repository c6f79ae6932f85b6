/*
 * Turns NGUI press and drag input into drag events for a pager. On press it raises startDrag, and
 * on release it raises stopDrag. While the press lasts, Update eases the stored distance toward
 * the summed drag deltas and raises drag each frame. Distances are cleared after each press or
 * release event, so stopDrag handlers must read the distance while they run.
 */
using UnityEngine;

public class GUIPagesTouchNavigation : MonoBehaviour
{
	public float easing = 0.1f;

	public event StartDrag startDrag;
	public event StopDrag stopDrag;
	public event Drag drag;

	private bool dragging = false;
	private Vector2 dragDistance;
	private Vector2 dragDistanceTarget;

	#region Initialisation

	void Start()
	{
		// Makes this object NGUI's generic event handler, so it gets OnPress and OnDrag for
		// touches anywhere.
		UICamera.genericEventHandler = this.gameObject;
		Reset();
	}

	#endregion


	#region Event Handlers

	void OnPress(bool isDown)
	{
		dragging = isDown;

		if (dragging)
		{
			if (startDrag != null)
			{
				startDrag();
			}
		}
		else
		{
			if (stopDrag != null)
			{
				stopDrag();
			}
		}

		Reset();	
	}

	void OnDrag(Vector2 delta)
	{
		dragDistanceTarget += delta;
	}

	#endregion
	
	#region Update
	
	void Update()
	{
		if (dragging)
		{
			EaseDragging();
		}
	}
	
	#endregion
	
 	#region Animation
	
	/// <summary>
	/// Moves the distance a fixed fraction of the remaining gap each frame. For example, with
	/// easing 0.1 and a target of 100, the first frame gives 10 and the next gives 19.
	/// </summary>
	private void EaseDragging()
	{
		dragDistance.x += (dragDistanceTarget.x - dragDistance.x) * easing;
		dragDistance.y += (dragDistanceTarget.y - dragDistance.y) * easing;
		
		if (drag != null)
		{
			drag(dragDistance);
		}
	}

	#endregion
	
	private void Reset()
	{
		dragDistance = Vector2.zero;
		dragDistanceTarget = Vector2.zero;
	}

	#region Public Methods

	public bool IsDragging()
	{
		return dragging;
	}

	public Vector2 GetDragDistance()
	{
		return dragDistance;
	}

	public TouchNavigationDragDirection GetDragDirection()
	{
		// A zero distance counts as Right.
		if (GetDragDistance().x >= 0)
		{
			return TouchNavigationDragDirection.Right;
		}

		return TouchNavigationDragDirection.Left;
	}

	public bool HasDraggedHalfScreen()
	{
		if (Camera.main != null)
		{
			return Mathf.Abs(GetDragDistance().x) >= Camera.main.pixelWidth * 0.5f;
		}
		return false;
	}

	/// <summary>
	/// Measured in Camera.main pixels. Returns false when there is no main camera.
	/// </summary>
	public bool HadDraggedOneThirdScreen()
	{
		if (Camera.main != null)
		{
			return Mathf.Abs(GetDragDistance().x) >= Camera.main.pixelWidth * 0.33f;
		}
		return false;
	}

	#endregion
}
