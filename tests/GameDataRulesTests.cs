/*
 * Checks GameDataManager's rules and queries on the loaded game data: star and score conversion
 * for each game mode, the first- and second-half split of a pack, next-level lookup, filtered
 * lists of levels, trophies and achievements, and caching of level and pack objects. Every value
 * is read through the shared Instance.
 */
using System.Collections.Generic;
using Xunit;

public class GameDataRulesTests : GameTest
{
	private static GameDataManager Data
	{
		get { return GameDataManager.Instance; }
	}

	/// <summary>
	/// Turns a list of rows into their ids, so a whole list can be compared with one array.
	/// </summary>
	private static int[] Ids<T>(List<T> rows) where T : DBData
	{
		return rows.ConvertAll(row => row.GetID()).ToArray();
	}

	// Mode 1: stars at 20/40/60 s, 1000 - 10/s, 100 a star; mode 2: 15/30/45, 1500, 150;
	// mode 3: 10/20/30, 2000, 200 (the thresholds of ConvertSecondsToStars' example).
	[Theory]
	[InlineData(1, 15.5f, 2.225f, 3, 845, 1145)]
	[InlineData(1, 70f, 0.8333f, 1, 300, 400)]
	[InlineData(1, 200f, 0f, 0, 0, 0)]
	[InlineData(2, 0f, 3f, 3, 1500, 1950)]
	[InlineData(3, 15f, 1.75f, 2, 1850, 2250)]
	[InlineData(9, 10f, 0f, 0, 0, 0)]
	public void StarsAndScoreFollowTheGameModesThresholdsAndRates(int mode, float seconds, float stars, int wholeStars, int timeScore, int score)
	{
		// Fractional stars are compared to three decimal places.
		Assert.Equal(stars, Data.ConvertTimeToStarsForGameModeWithID(seconds, mode), 3);
		Assert.Equal(wholeStars, Data.ConvertTimeToWholeStarsForGameModeWithID(seconds, mode));
		Assert.Equal(timeScore, Data.ConvertTimeToScoreForGameModeWithID(seconds, mode));
		// Traced for mode 1 at 15.5 s: 1000 - 10×15.5 = 845, plus 3 whole stars × 100 = 1145. At
		// 200 s the time score stops at 0 instead of going negative. Mode 9 is unknown and yields
		// zeros.
		Assert.Equal(score, Data.ConvertTimeAndStarsToScoreForGameModeWithID(seconds, mode));
	}

	/// <summary>
	/// Pack 2 has four levels: 201 and 202 form the first half, 203 and 204 the second. Pack 3 has
	/// three, split after 301. The last level of a pack (204, 103) has no next level, so 0 stands
	/// for null.
	/// </summary>
	[Theory]
	[InlineData(202, true, 203)]
	[InlineData(203, false, 204)]
	[InlineData(204, false, 0)]
	[InlineData(301, true, 302)]
	[InlineData(302, false, 303)]
	[InlineData(103, false, 0)]
	public void HalvesAndNextLevelFollowTheOrderOfThePacksEnabledLevels(int level, bool firstHalf, int next)
	{
		Assert.Equal(firstHalf, Data.IsLevelWithIDInFirstHalfOfLevelpackLevles(level));
		Assert.Equal(!firstHalf, Data.IsLevelWithIDInSecondHalfOfLevelpackLevles(level));
		LevelData nextLevel = Data.GetNextLevelForLevelWithID(level);
		Assert.Equal(next, nextLevel == null ? 0 : nextLevel.GetID());
	}

	[Fact]
	public void ListsHoldTheEnabledRowsOfTheirPackOrTypeInOrder()
	{
		Assert.Equal(new[] { 201, 202, 203, 204 }, Ids(Data.GetLevelsForLevelPackWithID(2)));
		Assert.Equal(new[] { 201, 202, 203, 204 }, Data.GetLevelsIDsForLevelPackWithID(2));
		// Trophies come in table order, not id order: the pack trophies 2, 3, 4 come before 1, 5,
		// 11, as the two filtered lists below show.
		Assert.Equal(new[] { 2, 3, 4, 1, 5, 11 }, Ids(Data.GetAllTrophies()));
		Assert.Equal(new[] { 2, 3, 4 }, Ids(Data.GetAllLevelpacksTrophies()));
		Assert.Equal(new[] { 1, 5, 11 }, Ids(Data.GetAllNonLevelpacksTrophies()));
		Assert.Equal(new[] { 4, 26, 27, 34, 35, 40, 38, 39 }, Ids(Data.GetAllLevelResultAchievements()));
		Assert.Equal(new[] { 10, 11, 12, 13 }, Ids(Data.GetAllLevelpacksAchievements()));
		Assert.Equal(new[] { 28, 29 }, Ids(Data.GetLevelPackResultAchievements()));
		Assert.Equal(new[] { 17, 30, 31, 32, 33, 41, 42 }, Ids(Data.GetAllCombinedLevelPackResultAchievements()));
		Assert.Equal(new[] { 36, 37 }, Ids(Data.GetAllGamemodesAchievements()));
		Assert.Equal("Music/menu", Data.GetMusicThatPlaysInMenu().GetFilename());
	}

	[Fact]
	public void LevelPacksAndLevelsOnceReadComeFromTheCache()
	{
		// Same instance on repeated reads. The full list at index 2 holds pack 3, since the list
		// starts at pack 1.
		Assert.Same(Data.GetLevelPackWithID(2), Data.GetLevelPackWithID(2));
		Assert.Same(Data.GetAllLevelPacks()[2], Data.GetLevelPackWithID(3));
		Assert.Same(Data.GetLevelDataWithID(201), Data.GetLevelDataWithID(201));
		// An unknown pack id returns null instead of throwing.
		Assert.Null(Data.GetLevelPackWithID(9));
	}
}
