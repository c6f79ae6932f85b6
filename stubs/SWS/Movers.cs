// Stand-in for the Simple Waypoint System path movers hoMove and iMove (API contract).
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public object tween;
	public void StartMove() { }
	public void Reset() { }
}

public class iMove : MonoBehaviour
{
	public void StartMove() { }
	public void Reset() { }
}
