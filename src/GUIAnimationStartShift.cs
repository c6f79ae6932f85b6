using UnityEngine;

/// <summary>
/// On start the object slides from its place in the scene shifted by shift back to that place.
/// PlayBackward slides it out to the shifted place again.
/// </summary>
public class GUIAnimationStartShift : MonoBehaviour
{
	// the offset (local) the object slides in from
	public Vector3 shift = Vector3.zero;

	// the duration of the slide in seconds
	public float duration = 1;

	public iTween.EaseType easing = iTween.EaseType.easeOutExpo;

	private Vector3 placeInScene;

	void Awake()
	{
		placeInScene = transform.localPosition;
	}

	void Start()
	{
		transform.localPosition = placeInScene + shift;
		SlideTo(placeInScene);
	}

	public void Stop()
	{
		iTween.Stop(gameObject);
	}

	public void PlayBackward()
	{
		SlideTo(placeInScene + shift);
	}

	void SlideTo(Vector3 position)
	{
		iTween.MoveTo(gameObject, iTween.Hash(iTweenParameters.position, position, iTweenParameters.islocal, true, iTweenParameters.time, duration, iTweenParameters.easetype, easing));
	}
}
