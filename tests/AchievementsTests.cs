/*
 * Drives AchievementsManager through main menu clicks or direct calls, then reads back what
 * PlayGameServices recorded (sign-in ids, shown overlays, unlocked ids, submitted scores) and the
 * lines captured in Host.Logs. The checks cover sign-in, overlays, the mapping from game ids to
 * Play Games ids, scores sent on level completion, and the Generic API, which loads a scene
 * instead. The last test confirms that unlocks and scores sent before InitAPI produce no Play
 * Games call and one "not initialized" line each.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

public class AchievementsTests : GameTest
{
	/// <summary>
	/// Counts the captured log lines that end with the given text, so a test can demand an exact
	/// number of calls, such as a single init.
	/// </summary>
	private static int Logged(string line)
	{
		return Host.Logs.FindAll(l => l.EndsWith(line)).Count;
	}

	[Fact]
	public void MainMenuSignsInOnceAndOpensPlayGamesLists()
	{
		UIRoot root = MainMenu.Open();
		AchievementsManager.Instance.InitAPI();
		Assert.False(AchievementsManager.Instance.IsUserLoggedIn());

		// Three clicks but only one sign-in: the asserts below allow exactly one init, one
		// authenticate and one success event, so the two list buttons must reuse the session.
		MainMenu.Click(root, "GooglePlayGameServicesButtonClick");
		MainMenu.Click(root, "AchievementsButtonClick");
		MainMenu.Click(root, "LeaderboardsButtonClick");

		Assert.True(AchievementsManager.Instance.IsUserLoggedIn());
		Assert.Equal(PlayGameServices.localPlayerId, PlayGameServices.signedInPlayerId);
		Assert.Equal(1, Logged("PlayGameServices.init"));
		Assert.Equal(1, Logged("PlayGameServices.authenticate"));
		Assert.Equal(1, Logged("authenticationSucceededEvent: local_player"));
		Assert.Equal(new[] { "achievements", "leaderboards" }, PlayGameServices.shownOverlays);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void UnlockAndSubmitSendThePlayGamesIds()
	{
		AchievementsManager.Instance.InitAPI();
		AchievementsManager.Instance.UnlockAchievementWithID(4);
		// Achievement 999 and leaderboard 999 must send nothing: only id 4 and leaderboard 3
		// appear in the recorded lists below.
		AchievementsManager.Instance.UnlockAchievementWithID(999);
		AchievementsManager.Instance.SubmitScore(120, 3);
		AchievementsManager.Instance.SubmitScore(5, 999);

		Assert.Equal(new[] { "ach_first_steps" }, PlayGameServices.unlockedAchievements);
		Assert.Equal(new[] { new KeyValuePair<string, long>("lb_machines", 120) }, PlayGameServices.submittedScores);
	}

	/// <summary>
	/// Level 201 is in pack 2 and sends its pack board, then the total board, in that order; level
	/// 101 sends no score, which leaves the params array empty.
	/// </summary>
	[Theory]
	[InlineData(201, "lb_houses", "lb_total")]
	[InlineData(101)]
	public void CompletingALevelSubmitsItsPackAndTotalScores(int levelID, params string[] leaderboards)
	{
		AchievementsManager.Instance.InitAPI();
		PlayerDataManager.Instance.CompleteLevelWithID(levelID, 10f);

		Assert.Equal(leaderboards, PlayGameServices.submittedScores.ConvertAll(s => s.Key));
		if (leaderboards.Length > 0)
		{
			// Index 0 is the pack board and index 1 is the total, matching the key order checked
			// above.
			Assert.Equal(PlayerDataManager.Instance.GetBestTotalScoreForLevelPackWithID(2), PlayGameServices.submittedScores[0].Value);
			Assert.Equal(PlayerDataManager.Instance.GetBestTotalScoreForAllLevelPacks(), PlayGameServices.submittedScores[1].Value);
			Assert.True(PlayGameServices.submittedScores[0].Value > 0);
		}
	}

	[Fact]
	public void GenericApiOpensTheAchievementsScene()
	{
		BuildSettings.Instance.Initialize();
		AchievementsManager.Instance.SetAPI(AchievementsAPI.Generic);
		AchievementsManager.Instance.InitAPI();
		AchievementsManager.Instance.OpenAchievementsList();
		// One frame lets the scene load requested by OpenAchievementsList take effect before
		// loadedLevelName is read.
		Host.Step();

		Assert.Equal("Achievements", Application.loadedLevelName);
		Assert.False(PlayGameServices.initialized);
		Assert.Empty(PlayGameServices.shownOverlays);
	}

	[Fact]
	public void NothingIsSentBeforeInitAPI()
	{
		BuildSettings.Instance.Initialize();
		AchievementsManager.Instance.UnlockAchievementWithID(4);
		AchievementsManager.Instance.SubmitScore(120, 3);

		Assert.DoesNotContain(Host.Logs, l => l.Contains("PlayGameServices."));
		// Two calls were made, so two lines: the unlock and the score are each refused on their
		// own.
		Assert.Equal(2, Logged("Achievements API is not initialized."));
	}
}
