// Stand-in for the Simple Waypoint System path movers hoMove and iMove: StartMove runs the
// object (its localPosition) along the waypoints at a steady speed with the player loop.
using UnityEngine;

public class PathMover : MonoBehaviour
{
	private class Move
	{
		internal float travelled;
		internal bool finished;
	}

	public Transform[] waypoints;
	/// <summary>Units per second along the path.</summary>
	public float speed = 5f;
	private Move move;

	protected object CurrentMove
	{
		get { return move; }
	}

	/// <summary>Starts from the first waypoint.</summary>
	public void StartMove()
	{
		if (waypoints.Length == 0)
		{
			return;
		}
		move = new Move();
		transform.localPosition = waypoints[0].localPosition;
	}

	/// <summary>Stops the move and puts the object back at the first waypoint.</summary>
	public void Reset()
	{
		move = null;
		if (waypoints.Length > 0)
		{
			transform.localPosition = waypoints[0].localPosition;
		}
	}

	void Update()
	{
		if (move == null || move.finished)
		{
			return;
		}
		move.travelled += speed * Time.deltaTime;
		float left = move.travelled;
		for (int i = 1; i < waypoints.Length; i++)
		{
			Vector3 a = waypoints[i - 1].localPosition;
			Vector3 b = waypoints[i].localPosition;
			float length = Vector3.Distance(a, b);
			if (left < length)
			{
				transform.localPosition = a + (b - a) * (left / length);
				return;
			}
			left -= length;
		}
		transform.localPosition = waypoints[waypoints.Length - 1].localPosition;
		move.finished = true;
	}
}

public class hoMove : PathMover
{
	/// <summary>The move, from StartMove until Reset; null before.</summary>
	public object tween { get { return CurrentMove; } }
}

public class iMove : PathMover
{
}
