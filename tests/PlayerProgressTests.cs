/*
 * Exercises the player data manager: fresh-start unlocks, completion times per game mode, saving
 * and reloading, reset, the unlock events raised after completions, and rate popup timing.
 * Complete records a finished level, then polls the manager's private future field through
 * reflection, calling UpdateUnlocksChecking until the field is null. This makes unlock events and
 * achievements land before the assertions run. Listened hooks every unlock event to append short
 * codes to the shared events list, which tests compare as a joined string. Reloading is checked by
 * constructing a new manager, which reads the save file.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class PlayerProgressTests : GameTest
{
	/// <summary>
	/// Reflection handle to the pending unlock check; a null value means no check is in progress.
	/// </summary>
	private static readonly FieldInfo future = typeof(PlayerDataManager).GetField("future", BindingFlags.Instance | BindingFlags.NonPublic);
	/// <summary>
	/// Holds codes in the order they are raised: M plus a game mode ID, T plus a trophy ID, A plus
	/// an achievement ID, or rate.
	/// </summary>
	private readonly List<string> events = new List<string>();

	private string SaveFile
	{
		// Combines the test save folder with the configured filename, so tests can check whether
		// and what the manager wrote.
		get { return Path.Combine(saveFolder, GlobalSettings.Instance.GetPlayerSaveDataFilename()); }
	}

	private PlayerDataManager Listened()
	{
		PlayerDataManager player = PlayerDataManager.Instance;
		player.gameModeUnlocked += id => events.Add("M" + id);
		player.trophyUnlocked += id => events.Add("T" + id);
		player.achievementUnlocked += id => events.Add("A" + id);
		player.showRateMePopup += () => events.Add("rate");
		return player;
	}

	// As Engine completes a level, then its frames poll the unlock check until the result is applied.
	private static bool Complete(PlayerDataManager player, int levelID, float playtime)
	{
		player.UnlockNextLevelForLevelWithID(levelID);
		// Returns true only when the time beats the stored best for the current mode, as the
		// strictly-faster test traces.
		bool improved = player.CompleteLevelWithID(levelID, playtime);
		Stopwatch watch = Stopwatch.StartNew();
		while (future.GetValue(player) != null)
		{
			// Fails after five seconds instead of hanging if the check never finishes.
			Assert.True(watch.ElapsedMilliseconds < 5000, "the unlock check did not finish");
			Thread.Sleep(1);
			// Polling lets the finished check's result be applied and the field become null, which
			// ends the loop.
			player.UpdateUnlocksChecking();
		}
		return improved;
	}

	[Fact]
	public void FreshStartUnlocksEveryPackTheFirstLevelsAndTheFreeGameMode()
	{
		PlayerDataManager player = PlayerDataManager.Instance;

		Assert.All(new[] { 1, 2, 3 }, pack => Assert.True(player.IsLevelPackWithIDUnlocked(pack)));
		// Only the first level of each pack is unlocked: of the seven IDs listed, Where keeps 101,
		// 201 and 301.
		Assert.Equal(new[] { 101, 201, 301 }, new[] { 101, 102, 103, 201, 202, 301, 302 }.Where(player.IsLevelWithIDUnlocked));
		Assert.True(player.IsGameModeUnlockedWithID(1));
		Assert.False(player.IsGameModeUnlockedWithID(2));
		Assert.True(player.UnlockTrophyWithID(5));
		Assert.True(player.UnlockAchievementWithID(4));
		// A fresh player starts with five solutions.
		Assert.Equal(5, player.GetNumberOfSolutionsLeft());
		// Unlocking a trophy and an achievement does not write the save file.
		Assert.False(File.Exists(SaveFile));
	}

	[Fact]
	public void CompletionRecordsTheTimePerModeUnlocksTheNextLevelAndImprovesOnlyWhenStrictlyFaster()
	{
		PlayerDataManager player = PlayerDataManager.Instance;

		// In mode 1, the first 30 is not an improvement and neither is an equal 30. Then 25 is an
		// improvement, and 28 is worse than 25. In mode 2 the first run of 20 also returns false,
		// so a first completion in a mode does not count as improved.
		Assert.False(Complete(player, 201, 30f));
		Assert.True(player.IsLevelWithIDUnlocked(202));
		Assert.False(player.IsLevelWithIDUnlocked(203));
		Assert.False(Complete(player, 201, 30f));
		Assert.True(Complete(player, 201, 25f));
		Assert.False(Complete(player, 201, 28f));
		player.SetGameModeID(2);
		Assert.False(Complete(player, 201, 20f));

		Assert.True(player.IsLevelWithIDCompletedInGameModeWithID(201, 1));
		Assert.True(player.IsLevelWithIDCompletedInGameModeWithID(201, 2));
		Assert.False(player.IsLevelWithIDCompletedInGameModeWithID(201, 3));
		// The best time is 20 from mode 2, below mode 1's 25, so the overall best spans modes.
		Assert.Equal(20f, player.GetBestPlayTimeForLevelWithID(201));
		Assert.True(File.Exists(SaveFile));
	}

	[Fact]
	public void NewManagerLoadsTheWholeSavedPlayerData()
	{
		PlayerDataManager player = PlayerDataManager.Instance;
		Complete(player, 201, 30f);
		player.SetGameModeID(3);
		Complete(player, 201, 12.5f);
		player.SetLevelSelectScreenStatsType(GUILevelButtonStatsType.Score);
		player.SetRateMePopupStatus(RateMePopupStatus.RemindButtonClicked);
		player.SetRotationSpeedModifier(0.5f);
		BPAudioManager.Instance.DisableMusic();
		player.UseSolution();
		player.Save();
		// The saved text is kept to show that reloading and resaving writes the same text.
		string saved = File.ReadAllText(SaveFile);

		PlayerDataManager loaded = new PlayerDataManager();

		Assert.Equal(3, loaded.GetCurrentGameModeID());
		Assert.True(loaded.IsLevelWithIDCompletedInGameModeWithID(201, 1));
		Assert.Equal(12.5f, loaded.GetBestPlayTimeForLevelWithID(201));
		Assert.True(loaded.IsLevelWithIDUnlocked(202));
		Assert.True(loaded.IsAchievementUnlockedWithID(4));
		Assert.Equal(GUILevelButtonStatsType.Score, loaded.GetLevelSelectScreenStatsType());
		Assert.Equal(0.5f, loaded.GetRotationSpeedModifier());
		Assert.False(loaded.GetMusicState());
		// Five at start minus one used leaves four.
		Assert.Equal(4, loaded.GetNumberOfSolutionsLeft());
		loaded.Save();
		Assert.Equal(saved, File.ReadAllText(SaveFile));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ResetClearsProgressButKeepsSolutionsWhichAreSavedWhenAddedAndNeverGoBelowZero()
	{
		PlayerDataManager player = PlayerDataManager.Instance;
		Complete(player, 201, 1f);
		player.AddSolutions(3);
		// AddSolutions saves on its own: a new manager built from disk sees 5 + 3 = 8 with no
		// explicit Save.
		Assert.Equal(8, new PlayerDataManager().GetNumberOfSolutionsLeft());

		player.Reset();

		Assert.False(player.IsLevelWithIDCompletedInAnyGameMode(201));
		Assert.False(player.IsLevelWithIDUnlocked(202));
		Assert.False(player.IsAchievementUnlockedWithID(4));
		Assert.True(player.IsLevelWithIDUnlocked(201));
		Assert.True(player.IsGameModeUnlockedWithID(1));
		// Reset clears unlocks and completions but keeps all 8 solutions.
		Assert.Equal(8, player.GetNumberOfSolutionsLeft());
		for (int i = 0; i < 8; i++)
		{
			Assert.True(player.UseSolution());
		}
		// The ninth use fails and the count stays at 0.
		Assert.False(player.UseSolution());
		Assert.Equal(0, player.GetNumberOfSolutionsLeft());
	}

	[Fact]
	public void CompletionsUnlockAchievementsTrophiesAndGameModesOnTheExecutor()
	{
		PlayerDataManager player = Listened();
		// The achievements API is started so unlocked achievements reach the play services list
		// checked at the end.
		AchievementsManager.Instance.InitAPI();
		// Each completion in normal mode at these times earns 3 stars: 6 open mode 2, 15 mode 3.
		var steps = new (int level, float time, string unlocked)[]
		{
			(101, 1.5f, ""),
			(102, 1.5f, "M2 A36"),
			(103, 1.5f, "T2"),
			(201, 3.5f, "A4 A26"),
			(201, 4f, "A34"),
			(201, 1.2f, "A27 A35"),
			(202, 1.5f, "A11 M3 A37"),
			(203, 1.5f, ""),
			(204, 1.5f, "A10 A28 A29 T3"),
			(301, 1.5f, ""),
			(302, 1.5f, "A13"),
			(303, 1.5f, "A12 A17 A30 A31 A32 A33 T4 T1"),
		};

		// Each expected string lists only the events raised by that completion, in order, because
		// events is cleared after each step.
		foreach (var step in steps)
		{
			Complete(player, step.level, step.time);
			Assert.Equal(step.unlocked, string.Join(" ", events));
			events.Clear();
		}

		// The steps contain eighteen A codes, matching the count recorded by the play services
		// class.
		Assert.Equal(18, Prime31.PlayGameServices.unlockedAchievements.Count);
		Assert.Contains("ach_go_pro", Prime31.PlayGameServices.unlockedAchievements);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(RateMePopupStatus.WasNotDisplayed, 2)]
	[InlineData(RateMePopupStatus.RateButtonClicked, 0)]
	[InlineData(RateMePopupStatus.DontAskAgainButtonClicked, 0)]
	public void RatePopupComesAfterTheSetNumberOfCompletionsUnlessRatedOrDeclined(RateMePopupStatus status, int popups)
	{
		PlayerDataManager player = Listened();
		player.SetRateMePopupStatus(status);
		// With a setting of N, the first N-1 completions raise nothing. The last two completions
		// raise two popups for WasNotDisplayed and none once the player has rated or declined.
		int completions = GlobalSettings.Instance.GetCompletedLevelsNumbersForRateMePopup();

		for (int i = 1; i < completions; i++)
		{
			Complete(player, 101, 100f);
		}
		Assert.Empty(events);
		Complete(player, 101, 100f);
		Complete(player, 101, 100f);

		Assert.Equal(popups, events.FindAll(e => e == "rate").Count);
	}
}
