using UnityEngine;

public class GUIAnimationStartShift : MonoBehaviour
{
	public void Stop()
	{
	}

	public void PlayBackward()
	{
	}
}
