/*
 * Removes the login button if the user is already logged in at wake; otherwise it plays its start
 * shift backward once, after login is detected.
 */
using UnityEngine;

public class GUIGooglePlayGameServicesButton : MonoBehaviour
{
	bool displayed = true;

	void Awake()
	{
		if(AchievementsManager.Instance.IsUserLoggedIn())
		{
			Destroy(this.gameObject);
		}
	}

	void Update()
	{
		if(displayed && AchievementsManager.Instance.IsUserLoggedIn())
		{
			GUIAnimationStartShift shift = GetComponent<GUIAnimationStartShift>();

			shift.Stop();

			shift.PlayBackward();

			displayed = false;
		}
	}
}
