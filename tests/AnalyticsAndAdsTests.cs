/*
 * Checks the analytics and ads managers against the values that FlurryAndroid, PlayHavenManager
 * and ChartBoostAndroid record. Flurry sessions follow the application messages sent through Host:
 * opened on init, closed on pause and quit, reopened on resume. Logged events carry their
 * parameters as string dictionaries. More-games requests go to PlayHaven or alternate between the
 * ads APIs that were set.
 */
using System.Collections.Generic;
using PlayHaven;
using UnityEngine;
using Xunit;

public class AnalyticsAndAdsTests : GameTest
{
	[Fact]
	public void MainMenuStartsAFlurrySessionAndLogsItsEvents()
	{
		UIRoot root = MainMenu.Open();
		MainMenu.Click(root, "PlayButtonClick");
		// The boolean is sent as "yes" for already_played, and the numeric ids become strings in
		// the event dictionary checked below.
		AnalyticsManager.Instance.Log.Game.LogLevelStart(2, "table", 1, "LEVELPACK_TUTORIAL", "GAMEMODE_NORMAL", true);

		Assert.True(FlurryAndroid.sessionActive);
		Assert.Equal(BuildSettings.Instance.GetFlurryID(), FlurryAndroid.sessionApiKey);
		List<KeyValuePair<string, Dictionary<string, string>>> events = FlurryAndroid.loggedEvents;
		Assert.Equal(new[] { "Main Menu - Open screen", "Main Menu - Click button", "Game - Start level" }, events.ConvertAll(e => e.Key));
		// The open-screen event carries no parameters, so its dictionary is empty rather than
		// null.
		Assert.Empty(events[0].Value);
		Assert.Equal(new Dictionary<string, string> { { "button", "Play button" } }, events[1].Value);
		Assert.Equal(new Dictionary<string, string> { { "level_id", "2" }, { "level_name", "table" }, { "levelpack_id", "1" },
			{ "levelpack_name", "LEVELPACK_TUTORIAL" }, { "game_mode", "GAMEMODE_NORMAL" }, { "already_played", "yes" } }, events[2].Value);
	}

	[Fact]
	public void PauseEndsTheSessionResumeStartsOneAndQuitEndsIt()
	{
		AnalyticsManager.Instance.InitAPI();
		Host.SendApplicationMessage("OnApplicationPause", true);
		// The flag is read between the two messages, because the final assert only sees the state
		// after quit.
		bool paused = FlurryAndroid.sessionActive;
		Host.SendApplicationMessage("OnApplicationPause", false);
		bool resumed = FlurryAndroid.sessionActive;
		Host.SendApplicationMessage("OnApplicationQuit");

		Assert.False(paused);
		Assert.True(resumed);
		Assert.False(FlurryAndroid.sessionActive);
		// Two session starts are expected: one from InitAPI and one on resume. The pause in
		// between does not start a session.
		Assert.Equal(2, Host.Logs.FindAll(l => l.EndsWith("FlurryAndroid.onStartSession: " + BuildSettings.Instance.GetFlurryID())).Count);
	}

	[Fact]
	public void EventsBeforeInitAPIAreDropped()
	{
		AnalyticsManager.Instance.SetAPI(AnalyticsAPI.Flurry);
		AnalyticsManager.Instance.Log.MainMenu.LogPlayButtonClick();
		AnalyticsManager.Instance.Log.MainMenu.LogOpenScreenEvent();

		// SetAPI alone does not enable logging: without InitAPI both events are discarded, not
		// queued.
		Assert.Empty(FlurryAndroid.loggedEvents);
	}

	[Fact]
	public void MainMenuOpensThePlayHavenNotificationOnceAndShowsMoreGames()
	{
		MainMenu.Open();
		AdsManager.Instance.InitAPI();
		AdsManager.Instance.ShowMoreGames();
		AdsManager.Instance.ShowMoreGames();

		Assert.Equal(1, PlayHavenManager.notificationsOpened);
		// The notification opens once even though ShowMoreGames runs twice, while each call still
		// makes its own "moregames" content request.
		Assert.Equal(new[] { new KeyValuePair<string, bool>("moregames", true), new KeyValuePair<string, bool>("moregames", true) }, PlayHavenManager.contentRequests);
	}

	[Fact]
	public void MoreGamesAlternateBetweenTheSetAPIs()
	{
		BuildSettings.Instance.Initialize();
		AdsManager.Instance.SetAPIs(AdsAPI.PlayHaven, AdsAPI.ChartBoost);
		AdsManager.Instance.InitAPI();
		List<(int, int)> shown = new List<(int, int)>();
		for (int i = 0; i < 4; i++)
		{
			AdsManager.Instance.ShowMoreGames();
			shown.Add((PlayHavenManager.contentRequests.Count, ChartBoostAndroid.moreAppsShown));
		}

		// Each pair is the running count of (PlayHaven requests, ChartBoost more-apps) after a
		// call, so the order is PlayHaven, ChartBoost, PlayHaven, ChartBoost.
		Assert.Equal(new[] { (1, 0), (1, 1), (2, 1), (2, 2) }, shown);
		Assert.True(ChartBoostAndroid.moreAppsCached);
	}
}
