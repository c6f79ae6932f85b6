// Stand-in for the PlayHaven ads SDK (PlayHaven.PlayHavenManager). Nothing is requested from a
// server: opened notifications and content requests are recorded here and logged.
using System.Collections.Generic;
using UnityEngine;

namespace PlayHaven
{
	public class PlayHavenManager
	{
		public static PlayHavenManager instance = new PlayHavenManager();

		public static int notificationsOpened;
		public static readonly List<KeyValuePair<string, bool>> contentRequests = new List<KeyValuePair<string, bool>>();

		public void OpenNotification()
		{
			Debug.Log("PlayHavenManager.OpenNotification");
			notificationsOpened++;
		}

		public void ContentRequest(string placement, bool showsOverlayImmediately)
		{
			Debug.Log("PlayHavenManager.ContentRequest: " + placement);
			contentRequests.Add(new KeyValuePair<string, bool>(placement, showsOverlayImmediately));
		}
	}
}
