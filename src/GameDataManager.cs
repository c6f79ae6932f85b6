/*
 * Turns rows of an SQLite file shipped in streaming assets into level pack, level, language, game
 * mode, trophy, achievement, leaderboard and music objects for the rest of the game. Every getter
 * follows the same path: OpenDatabase returns one shared connection, built on first use from the
 * file's bytes held in memory. A GameDataQuery then steps through the rows, a Create...FromQuery
 * method maps each row to a data object, and the query is released. Only rows with enabled = 1 are
 * read. Level packs, levels, game modes and level ID lists can also pass through a GameDataCache:
 * lookups by ID check it first and, when the cache flag is true, loaded objects are stored in it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

/*----------------------------------------------------------------------*/

/// <summary>
/// GameDataManager reads game data from the SQLite database in streaming assets.
/// Loaded data are placed into data objects and, where requested, cached.
/// </summary>
public class GameDataManager
{
	/*----------------------------------------------------------------------*/
	
	private GameDataCache dataCache;

	/*----------------------------------------------------------------------*/

	private SQLiteDB databaseConnection;
	
	/*----------------------------------------------------------------------*/

	private static GameDataManager instance;

	/*----------------------------------------------------------------------*/

	public GameDataManager()
	{
		// The cache lives as long as this manager, and the Instance property shares one manager,
		// so objects cached by one call are returned to later calls for the same ID.
		dataCache = new GameDataCache();
	}

	/*----------------------------------------------------------------------*/

	// get a list of all level packs (ordered or not)
	public List<LevelPackData> GetAllLevelPacks(bool ordered = false, bool cache = true)
	{
		string queryText;
		
		// The ordered variant sorts by the "order" column; the unordered one leaves row order to
		// SQLite.
		if (ordered)
		{
			// "order" is quoted because ORDER is an SQL keyword. COLLATE NOCASE compares text
			// ignoring ASCII case, so "b" and "B" sort together.
			queryText = "SELECT * FROM levelpacks WHERE enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;";
		}
		else
		{
			queryText = "SELECT * FROM levelpacks WHERE enabled = 1;";
		}
		
		// Both variants share the row loop and caching of GetLevelPacksFromQuery; only the SQL
		// differs.
		return GetLevelPacksFromQuery(queryText, cache);
	}
	
	/*----------------------------------------------------------------------*/

	// get an ordered list of level packs included in global achievement stats
	public List<LevelPackData> GetGlobalAchievementsStatsLevelPacks()
	{
		// Adds a filter on the global stats column to the enabled filter and always caches the
		// packs it loads.
		return GetLevelPacksFromQuery("SELECT * FROM levelpacks WHERE enabled = 1 AND achievements_global_stats_inlcuded = 1 ORDER BY \"order\" COLLATE NOCASE ASC;", true);
	}
	
	/*----------------------------------------------------------------------*/

	// get level pack from query
	private List<LevelPackData> GetLevelPacksFromQuery(string queryText, bool cache = true)
	{
		List<LevelPackData> levelpacks = new List<LevelPackData>();
		LevelPackData levelpack;

		// OpenDatabase returns the same connection on each call after the first, so this does not
		// reread the file.
		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, queryText);
		
		// Step advances to the next row and returns false once the rows run out, so the loop
		// visits every row the SQL selects.
		while(query.Step())
		{
			levelpack = CreateLevelPackDataObjectFromQuery(query);
			
			// The factory returns null when the query reports no row, and such results are left
			// out of the list.
			if (levelpack != null)
			{
				levelpacks.Add(levelpack);
				
				if (cache)
				{
					// Caching here lets later GetLevelPackWithID calls for these IDs skip the
					// database.
					dataCache.CacheObject(levelpack);
				}
			}
		}
		
		// The query is released before the connection is passed on, so nothing keeps this
		// statement open after the method returns.
		query.Release();
		
		// CloseDatabase has an empty body, so the shared connection stays open for the next call.
		CloseDatabase(database);

		return levelpacks;
	}
	
	/*----------------------------------------------------------------------*/

	// get data of level pack with the specified ID
	public LevelPackData GetLevelPackWithID(int levelpackID, bool cache = true)
	{
		LevelPackData levelpack;

		// With cache true, a pack cached earlier by ID is returned as is, without checking the
		// database again.
		if (cache)
		{
			levelpack = dataCache.GetCachedLevelPackWithID(levelpackID);
			
			if (levelpack != null)
			{
				return levelpack;
			}
		}
		
		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT * FROM levelpacks WHERE id = {0} AND enabled = 1;", levelpackID));
		
		// Only one row is read. The id filter selects the single pack, and the factory below turns
		// an empty result into null.
		query.Step();
		
		levelpack = CreateLevelPackDataObjectFromQuery(query);
		
		query.Release();
		
		CloseDatabase(database);

		if (cache)
		{
			// The result is cached even when it is null, that is, when no enabled pack had this
			// ID.
			dataCache.CacheObject(levelpack);
		}
		
		return levelpack;
	}
	
	public string GetImagesFolderPathForLevelPackWithID(int levelpackID)
	{
		string imagesFolderPath;
		
		SQLiteDB database = OpenDatabase();
		// Only id and images_path are selected, so a full LevelPackData object is not built just
		// to read the path.
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT id, images_path FROM levelpacks WHERE id = {0} AND enabled = 1;", levelpackID));
		
		query.Step();
		
		// No enabled pack with this ID gives null instead of a path.
		if (query.IsEmpty())
		{
			imagesFolderPath = null;
		}
		else
		{
			imagesFolderPath = query.GetString(GameDataQueryFields.IMAGES_PATH);
		}
		
		query.Release();
		
		CloseDatabase(database);

		return imagesFolderPath;
	}
	
	/*----------------------------------------------------------------------*/

	// get a list of all levels (all level packs)
	public List<LevelData> GetAllLevels(bool cache = true)
	{
		List<LevelData> levels = new List<LevelData>();
		LevelData level;

		SQLiteDB database = OpenDatabase();
		// Levels from all packs come back in row order; this call does not sort them.
		GameDataQuery query = new GameDataQuery(database, "SELECT * FROM levels WHERE enabled = 1;");
		
		while(query.Step())
		{
			level = CreateLevelDataObjectFromQuery(query);
			
			if (level != null)
			{
				levels.Add(level);
				
				if (cache)
				{
					dataCache.CacheObject(level);
				}
			}
		}
		
		query.Release();
		
		CloseDatabase(database);

		return levels;
	}
	
	/*----------------------------------------------------------------------*/

	// get the first level in level packs
	public List<LevelData> GetFirstLevelInEachLevelPack(bool cache = true)
	{
		// GetAllLevelPacks runs with its default arguments, so packs come unordered and are cached
		// whatever this method's cache flag says. The result follows this pack order.
		List<LevelPackData> levelpacks = GetAllLevelPacks();
		
		List<LevelData> levels = new List<LevelData>();
		LevelData level;
		
		// One connection serves the per-pack queries below; each query is released inside the loop
		// before the next one is created.
		SQLiteDB database = OpenDatabase();
		
		foreach (LevelPackData levelpack in levelpacks)
		{
			// LIMIT 1 with ascending "order" yields the lowest-ordered enabled level of the pack.
			// A pack with no enabled levels adds nothing, so the list can be shorter than the pack
			// count.
			GameDataQuery query = new GameDataQuery(database, string.Format("SELECT * FROM levels WHERE levelpack_id = {0} AND enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC LIMIT 1;", levelpack.GetID()));
			
			while(query.Step())
			{
				level = CreateLevelDataObjectFromQuery(query);
				
				if (level != null)
				{
					levels.Add(level);
					
					if (cache)
					{
						dataCache.CacheObject(level);
					}
				}
			}
			
			query.Release();
		}
		
		CloseDatabase(database);

		return levels;
	}

	/*----------------------------------------------------------------------*/
	
	// returns 0 if level is not found in its level pack, 1 if first half, and 2 if second half
	private int LevelLocationInLevelpack(int levelID, bool cache = true)
	{
		// The level's pack ID comes from the level itself, so the pack's level list is loaded
		// afterwards.
		LevelData level = GetLevelDataWithID(levelID, cache);
		
		List<LevelData> levelpackLevels = GetLevelsForLevelPackWithID(level.GetLevelpackID(), cache);
		
		// Position is 1-based to match the count split below.
		int position = 1;
		
		foreach (LevelData levelpackLevel in levelpackLevels)
		{
			if (levelpackLevel.GetID() == levelID)
			{
				// The first half holds the first floor(Count/2) levels. With 5 levels, floor(2.5)
				// = 2: positions 1–2 give 1 and positions 3–5 give 2. With a single level,
				// floor(0.5) = 0, so that level counts as second half.
				if (position <= Mathf.FloorToInt(levelpackLevels.Count * 0.5f))
				{
					return 1;
				}
				else
				{
					return 2;
				}
			}
			
			++position;
		}
		
		// Reached only when no level in the pack list has this ID, for example when the level is
		// disabled.
		return 0;
	}
	
	/*----------------------------------------------------------------------*/
	
	// determine if level is in the first half of level pack levels
	public bool IsLevelWithIDInFirstHalfOfLevelpackLevles(int levelID, bool cache = true)
	{
		// True only for result 1; levels not found in their pack (result 0) give false here and in
		// the second-half check.
		return (LevelLocationInLevelpack(levelID, cache) == 1);
	}
	
	/*----------------------------------------------------------------------*/
	
	public bool IsLevelWithIDInSecondHalfOfLevelpackLevles(int levelID, bool cache = true)
	{
		return (LevelLocationInLevelpack(levelID, cache) == 2);
	}
	
	/*----------------------------------------------------------------------*/
	
	// get next level from level pack levels
	public LevelData GetNextLevelForLevelWithID(int levelID, bool cache = true)
	{
		LevelData level = GetLevelDataWithID(levelID, cache);
		
		// The list is ordered by "order", so list position matches play order within the pack.
		List<LevelData> levelpackLevels = GetLevelsForLevelPackWithID(level.GetLevelpackID(), cache);
		
		// The list holds objects newly built from the query, so IndexOf finds the level only if
		// LevelData equality matches them. The loop below sets index from the entry with the same
		// ID.
		int index = levelpackLevels.IndexOf(level);

		foreach (LevelData levelpackLevel in levelpackLevels)
		{
			if (levelpackLevel.GetID() == level.GetID())
			{
				index = levelpackLevels.IndexOf(levelpackLevel);
			}
		}
		
		// Example: pack IDs [4, 7, 9] and levelID 7 give index 1, so level 9 is returned; levelID
		// 9 gives index 2 = Count - 1, so null is returned as there is no next level.
		if (index < levelpackLevels.Count - 1)
		{
			return levelpackLevels[index + 1];
		}
		else
		{
			return null;
		}
	}

	/*----------------------------------------------------------------------*/
	
	// get level with the specified level ID
	public LevelData GetLevelDataWithID(int levelID, bool cache = true)
	{
		LevelData level = null;
		
		// With cache true, a level stored by any earlier loader (all levels, a pack's levels or a
		// single lookup) is returned without a query.
		if (cache)
		{
			level = dataCache.GetCachedLevelWithID(levelID);

			if (level != null)
			{
				return level;
			}
		}
		
		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT * FROM levels WHERE id = {0} AND enabled = 1;", levelID));
		
		// Unlike the pack and game mode lookups, a missing row is caught here by Step's result and
		// leaves level null.
		if (query.Step())
		{
			level = CreateLevelDataObjectFromQuery(query);
		}
		
		query.Release();
		
		CloseDatabase(database);

		if (cache)
		{
			// A null level, meaning no enabled match, is passed to the cache too.
			dataCache.CacheObject(level);
		}
		
		return level;
	}
	
	/*----------------------------------------------------------------------*/
	
	// get array of levels with the specified level pack ID
	public List<LevelData> GetLevelsForLevelPackWithID(int levelpackID, bool cache = true)
	{
		List<LevelData> levels = new List<LevelData>();
		
		LevelData level;

		SQLiteDB database = OpenDatabase();
		// Ascending "order" is what the first-half, second-half and next-level methods rely on for
		// position.
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT * FROM levels WHERE levelpack_id = {0} AND enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;", levelpackID));
		
		while(query.Step())
		{
			level = CreateLevelDataObjectFromQuery(query);
			
			if (level != null)
			{
				levels.Add(level);
				
				if (cache)
				{
					dataCache.CacheObject(level);
				}
			}
		}
		
		query.Release();
		
		CloseDatabase(database);

		return levels;
	}
	
	/*----------------------------------------------------------------------*/
	
	// get array of level IDs with the specified level pack ID
	public List<int> GetLevelsIDsForLevelPackWithID(int levelpackID, bool cache = true)
	{
		List<int> levelIDs = null;
		
		// A cached ID list for this pack is returned as it stands. It is built up one ID at a time
		// by the loop below.
		if (cache)
		{
			levelIDs = dataCache.GetCachedLevelsIDsForLevelPackWithID(levelpackID);

			if (levelIDs != null)
			{
				return levelIDs;
			}
		}
		
		levelIDs = new List<int>();

		SQLiteDB database = OpenDatabase();
		// Only the id column is selected; the order matches GetLevelsForLevelPackWithID.
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT id FROM levels WHERE levelpack_id = {0} AND enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;", levelpackID));
		
		while(query.Step())
		{
			// GetFieldID reads the current row's id; it is read again below for the cache, both
			// times from the same row.
			levelIDs.Add(query.GetFieldID());
			
			if (cache)
			{
				dataCache.CacheLevelIDForLevelpackWithID(query.GetFieldID(), levelpackID);
			}
		}
		
		query.Release();
		
		CloseDatabase(database);

		return levelIDs;
	}
	
	/*----------------------------------------------------------------------*/

	// returns the total number of levels for level pack with the specified ID
	public int GetTotalLevelsNumberForLevelPackWithID(int levelpackID, bool cache = true)
	{
		// The count comes from stepping through every matching row; the rows are not turned into
		// objects and the cache is not used.
		int levelCount = 0;

		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT * FROM levels WHERE levelpack_id = {0} AND enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;", levelpackID));
		
		while(query.Step())
		{
			levelCount++;
		}
		
		query.Release();
		
		CloseDatabase(database);

		return levelCount;
	}
	
	/*----------------------------------------------------------------------*/

	// returns the ID of corresponding level pack for a level with the specified ID
	public int GetLevelpackIDForLevelWithID(int levelID, bool cache = true)
	{
		LevelData level = GetLevelDataWithID(levelID, cache);

		if (level != null)
		{
			return level.GetLevelpackID();
		}
		
		// SQLiteHelper.NO_ID is returned when no enabled level has this ID, so callers can tell a
		// missing level apart from a real pack ID.
		return SQLiteHelper.NO_ID;
	}
	
	/*----------------------------------------------------------------------*/

	public List<LanguageData> GetAllLanguages(bool cache = true)
	{
		List<LanguageData> languages = new List<LanguageData>();
		LanguageData language;

		SQLiteDB database = OpenDatabase();
		// Languages are built fresh on each call and never cached, unlike levels and game modes.
		GameDataQuery query = new GameDataQuery(database, "SELECT * FROM languages WHERE enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;");
		
		while(query.Step())
		{
			language = CreateLanguageDataObjectFromQuery(query);
			
			if (language != null)
			{
				languages.Add(language);
			}
		}
		
		query.Release();
		
		CloseDatabase(database);

		return languages;
	}
	
	/*----------------------------------------------------------------------*/
	
	public LanguageData GetLanguageWithID(int languageID)
	{
		LanguageData language = null;

		SQLiteDB database = OpenDatabase();
		// The ID is joined into the SQL by concatenation; the result is the same as the
		// string.Format used elsewhere.
		GameDataQuery query = new GameDataQuery(database, "SELECT * FROM languages WHERE enabled = 1 AND id = " + languageID + " ORDER BY \"order\" COLLATE NOCASE ASC;");
		
		// Each stepped row overwrites language, so the last matching row wins; no match leaves
		// null.
		while(query.Step())
		{
			language = CreateLanguageDataObjectFromQuery(query);
		}
		
		query.Release();
		
		CloseDatabase(database);

		return language;
	}
	
	/*----------------------------------------------------------------------*/

	public List<GameModeData> GetAllGameModes(bool cache = true)
	{
		List<GameModeData> gameModes = new List<GameModeData>();
		GameModeData gameMode;

		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, "SELECT * FROM gameplay_modes WHERE enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;");
		
		while(query.Step())
		{
			gameMode = CreateGameModeDataObjectFromQuery(query);
			
			if (gameMode != null)
			{
				gameModes.Add(gameMode);
				
				if (cache)
				{
					// Caching each mode lets the scoring helpers below, which call
					// GetGameModeWithID, find it without a query.
					dataCache.CacheObject(gameMode);
				}
			}
		}
		
		query.Release();
		
		CloseDatabase(database);

		return gameModes;
	}
	
	/*----------------------------------------------------------------------*/
	
	public GameModeData GetGameModeWithID(int gameModeID, bool cache = true)
	{
		GameModeData gameMode;
		
		if (cache)
		{
			gameMode = dataCache.GetCachedGameModeWithID(gameModeID);
			
			if (gameMode != null)
			{
				return gameMode;
			}
		}
		
		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT * FROM gameplay_modes WHERE id = {0} AND enabled = 1;", gameModeID));
		
		// As with level packs, a missing row is turned into null by the factory's IsEmpty check;
		// that null is then cached.
		query.Step();
		
		gameMode = CreateGameModeDataObjectFromQuery(query);
		
		query.Release();
		
		CloseDatabase(database);

		if (cache)
		{
			dataCache.CacheObject(gameMode);
		}
		
		return gameMode;
	}
	
	/*----------------------------------------------------------------------*/
	
	// get number of stars equivalent for given time and specified game mode ID
	public float ConvertTimeToStarsForGameModeWithID(float time, int gameModeID)
	{
		// Uses the default cache flag, so repeated conversions for one mode read the database only
		// once.
		GameModeData gameMode = GetGameModeWithID(gameModeID);
		
		if (gameMode != null)
		{
			// The conversion is done by GameModeData; the false argument is passed through
			// unchanged.
			return gameMode.ConvertSecondsToStars(time, false);
		}
		
		// An unknown or disabled mode yields 0 stars.
		return 0.0f;
	}

	/*----------------------------------------------------------------------*/
	
	// get number of whole stars equivalent for given time and specified game mode ID
	public int ConvertTimeToWholeStarsForGameModeWithID(float time, int gameModeID)
	{
		// Rounds up, so 2.3 stars become 3 whole stars and 2.0 stays 2.
		return Mathf.CeilToInt(ConvertTimeToStarsForGameModeWithID(time, gameModeID));
	}

	/*----------------------------------------------------------------------*/
	
	// get score equivalent for given time and specified game mode ID
	public int ConvertTimeAndStarsToScoreForGameModeWithID(float time, int gameModeID)
	{
		GameModeData gameMode = GetGameModeWithID(gameModeID);
		
		if (gameMode != null)
		{
			// The total is the time score plus the score for rounded-up whole stars. The second
			// part looks the mode up again, which the cache answers when caching is on.
			return gameMode.ConvertSecondsToScore(time) + gameMode.ConvertStarsToScore(this.ConvertTimeToWholeStarsForGameModeWithID(time, gameModeID));
		}
		
		// Returns 0 when the game mode is not found.
		return 0;
	}
	
	/*----------------------------------------------------------------------*/

	// get score equivalent for given time and specified game mode ID
	public int ConvertTimeToScoreForGameModeWithID(float time, int gameModeID)
	{
		GameModeData gameMode = GetGameModeWithID(gameModeID);
		
		if (gameMode != null)
		{
			return gameMode.ConvertSecondsToScore(time);
		}
		
		// Returns 0 when the game mode is not found.
		return 0;
	}
	
	/*----------------------------------------------------------------------*/

	// get score for given number of stars and specified game mode ID
	public int ConvertStarsToScoreForGameModeWithID(int stars, int gameModeID)
	{
		GameModeData gameMode = GetGameModeWithID(gameModeID);
		
		if (gameMode != null)
		{
			return gameMode.ConvertStarsToScore(stars);
		}
		
		// Returns 0 when the game mode is not found.
		return 0;
	}

	/*----------------------------------------------------------------------*/
	
	// determins if game mode allows hints at game start
	public bool ShowTopHintsForGameModeWithID(int gameModeID)
	{
		GameModeData gameMode = GetGameModeWithID(gameModeID);
		
		if (gameMode != null)
		{
			return gameMode.ShowTopHint();
		}
			
		// Returns false when the game mode is not found.
		return false;
	}

	/*----------------------------------------------------------------------*/

	public List<TrophyData> GetAllTrophies(bool cache = true)
	{
		// Trophies are rebuilt from the database on every call; these methods pass nothing to the
		// cache.
		return GetTrophiesFromQuery("SELECT * FROM trophies WHERE enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;");
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<TrophyData> GetAllLevelpacksTrophies(bool cache = true)
	{
		// Trophies that point to a level pack are selected by a non-NULL levelpack_id.
		return GetTrophiesFromQuery("SELECT * FROM trophies WHERE enabled = 1 AND levelpack_id IS NOT NULL ORDER BY \"order\" COLLATE NOCASE ASC;");
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<TrophyData> GetAllNonLevelpacksTrophies(bool cache = true)
	{
		// A NULL levelpack_id marks trophies not tied to any pack.
		return GetTrophiesFromQuery("SELECT * FROM trophies WHERE enabled = 1 AND levelpack_id IS NULL ORDER BY \"order\" COLLATE NOCASE ASC;");
	}
	
	/*----------------------------------------------------------------------*/
	
	public TrophyData GetTrophyWithID(int trophyID, bool cache = true)
	{
		TrophyData trophy;
		
		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, string.Format("SELECT * FROM trophies WHERE id = {0} AND enabled = 1;", trophyID));
		
		// One row is read; no enabled trophy with this ID gives null through the factory's IsEmpty
		// check.
		query.Step();
		
		trophy = CreateTrophyDataObjectFromQuery(query);
		
		query.Release();
		
		CloseDatabase(database);

		return trophy;
	}
	
	/*----------------------------------------------------------------------*/
	
	private List<TrophyData> GetTrophiesFromQuery(string queryString)
	{
		List<TrophyData> trophies = new List<TrophyData>();
		TrophyData trophy;

		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, queryString);
		
		// Rows become trophies one by one; the shared connection is reused, not reopened.
		while(query.Step())
		{
			trophy = CreateTrophyDataObjectFromQuery(query);
			
			if (trophy != null)
			{
				trophies.Add(trophy);
			}
		}
		
		query.Release();
		
		CloseDatabase(database);

		return trophies;
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<AchievementData> GetAllAchievements(bool cache = true)
	{
		return GetAchievementsFromQuery("SELECT * FROM achievements WHERE enabled = 1 ORDER BY \"order\" COLLATE NOCASE ASC;");
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<AchievementData> GetAllLevelpacksAchievements(bool cache = true)
	{
		// Level pack achievements cover two types, full and half pack, so both type IDs from
		// AchievementsSettings are formatted into an OR filter.
		return GetAchievementsFromQuery(string.Format("SELECT * FROM achievements WHERE enabled = 1 AND (type_id = {0} OR type_id = {1}) ORDER BY \"order\" COLLATE NOCASE ASC;", AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.Levelpacks), AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.HalfLevelpacks)));
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<AchievementData> GetAllLevelResultAchievements(bool cache = true)
	{
		// The type ID is looked up in AchievementsSettings at call time and formatted into the SQL
		// as a number.
		return GetAchievementsFromQuery(string.Format("SELECT * FROM achievements WHERE enabled = 1 AND type_id = {0} ORDER BY \"order\" COLLATE NOCASE ASC;", AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.LevelResult)));
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<AchievementData> GetLevelPackResultAchievements(bool cache = true)
	{
		// Same filter shape as the other type queries, with the level pack result type ID.
		return GetAchievementsFromQuery(string.Format("SELECT * FROM achievements WHERE enabled = 1 AND type_id = {0} ORDER BY \"order\" COLLATE NOCASE ASC;", AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.LevelpackResult)));
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<AchievementData> GetAllCombinedLevelPackResultAchievements(bool cache = true)
	{
		// Selects achievements of the all-level-packs result type, in ascending "order".
		return GetAchievementsFromQuery(string.Format("SELECT * FROM achievements WHERE enabled = 1 AND type_id = {0} ORDER BY \"order\" COLLATE NOCASE ASC;", AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.AllLevelpacksResult)));
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<AchievementData> GetAllGamemodesAchievements(bool cache = true)
	{
		// Selects achievements of the game modes type, in ascending "order".
		return GetAchievementsFromQuery(string.Format("SELECT * FROM achievements WHERE enabled = 1 AND type_id = {0} ORDER BY \"order\" COLLATE NOCASE ASC;", AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.GameModes)));
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<AchievementData> GetAllEditorAchievements(bool cache = true)
	{
		// Selects achievements of the editor type, in ascending "order".
		return GetAchievementsFromQuery(string.Format("SELECT * FROM achievements WHERE enabled = 1 AND type_id = {0} ORDER BY \"order\" COLLATE NOCASE ASC;", AchievementsSettings.Instance.GetAchievementTypeID(AchievementsSettingsTypes.Editor)));
	}
	
	/*----------------------------------------------------------------------*/
	
	public AchievementData GetAchievementWithID(int achievementID)
	{
		// Uses the list loader with an id filter; the first row, if any, is the result.
		List<AchievementData> achievements = GetAchievementsFromQuery(string.Format("SELECT * FROM achievements WHERE enabled = 1 AND id = {0};", achievementID));
		
		if (achievements.Count > 0)
		{
			return achievements[0];
		}
		
		return null;
	}
	
	/*----------------------------------------------------------------------*/
	
	private List<AchievementData> GetAchievementsFromQuery(string queryString)
	{
		List<AchievementData> achievements = new List<AchievementData>();
		AchievementData achievement;

		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, queryString);
		
		// Each stepped row is built into an achievement; rows the factory returns null for are
		// left out.
		while(query.Step())
		{
			achievement = CreateAchievementDataObjectFromQuery(query);
			
			if (achievement != null)
			{
				achievements.Add(achievement);
			}
		}
				
		query.Release();
		
		CloseDatabase(database);

		return achievements;
	}
	
	/*----------------------------------------------------------------------*/
	
	public List<LeaderboardData> GetAllLeaderboards()
	{
		// Leaderboards are not ordered by the query, so they come in row order.
		return GetLeaderboardsFromQuery("SELECT * FROM leaderboards WHERE enabled = 1;");
	}
	
	/*----------------------------------------------------------------------*/
	
	public LeaderboardData GetLeaderboardWithID(int leaderboardID)
	{
		// Returns the first matching row, or null when none is enabled with that ID.
		List<LeaderboardData> leaderboards = GetLeaderboardsFromQuery(string.Format("SELECT * FROM leaderboards WHERE enabled = 1 AND id = {0};", leaderboardID));
		
		if (leaderboards.Count > 0)
		{
			return leaderboards[0];
		}
		
		return null;
	}
	
	/*----------------------------------------------------------------------*/
	
	private List<LeaderboardData> GetLeaderboardsFromQuery(string queryString)
	{
		List<LeaderboardData> leaderboards = new List<LeaderboardData>();
		LeaderboardData leaderboard;

		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, queryString);
		
		while(query.Step())
		{
			leaderboard = CreateLeaderboardDataObjectFromQuery(query);
			
			if (leaderboard != null)
			{
				leaderboards.Add(leaderboard);
			}
		}
				
		query.Release();
		
		CloseDatabase(database);

		return leaderboards;
	}

	/*----------------------------------------------------------------------*/

	public List<MusicData> GetAllMusic()
	{
		// Every enabled music row, in row order.
		return GetMusicFromQuery("SELECT * FROM music WHERE enabled = 1;");
	}
	
	/*----------------------------------------------------------------------*/
	
	public MusicData GetMusicWithID(int musicID)
	{
		// GetMusicFromQuery always returns a list, so only the Count check can fail here.
		List<MusicData> musics = GetMusicFromQuery(string.Format("SELECT * FROM music WHERE enabled = 1 AND id = {0};", musicID));
		
		if (musics != null && musics.Count > 0)
		{
			return musics[0];
		}
		
		return null;
	}
	
	/*----------------------------------------------------------------------*/
	
	public MusicData GetMusicThatPlaysInMenu()
	{
		// When several rows have play_in_menu set, the first row stepped is returned.
		List<MusicData> musics = GetMusicFromQuery("SELECT * FROM music WHERE enabled = 1 AND play_in_menu = 1;");
		
		if (musics != null && musics.Count > 0)
		{
			return musics[0];
		}
		
		return null;
	}
	
	/*----------------------------------------------------------------------*/
	
	private List<MusicData> GetMusicFromQuery(string queryString)
	{
		List<MusicData> musics = new List<MusicData>();
		MusicData music;

		SQLiteDB database = OpenDatabase();
		GameDataQuery query = new GameDataQuery(database, queryString);
		
		while(query.Step())
		{
			music = CreateMusicDataObjectFromQuery(query);
			
			if (music != null)
			{
				musics.Add(music);
			}
		}
				
		query.Release();
		
		CloseDatabase(database);

		return musics;
	}
	
	/*----------------------------------------------------------------------*/
	
	// create object that holds level pack data from database query
	private LevelPackData CreateLevelPackDataObjectFromQuery(GameDataQuery query)
	{
		// Each factory starts with this check; it is how single lookups return null for a missing
		// ID and how list loaders skip empty results.
		if (query.IsEmpty())
		{
			return null;
		}
		
		// Arguments are read by field constants in the order the LevelPackData constructor takes
		// them; adding a column means changing both.
		LevelPackData levelpack = new LevelPackData(query.GetFieldID(), query.GetFieldEnabled(), query.GetFieldTitle(), query.GetFieldColor(), query.GetFieldOrder(), query.GetString(GameDataQueryFields.BACKGROUND_IMAGE), query.GetString(GameDataQueryFields.CARD_IMAGE), query.GetString(GameDataQueryFields.THUMDNAIL_IMAGE), query.GetString(GameDataQueryFields.ICON_IMAGE), query.GetString(GameDataQueryFields.PENCIL_IMAGE), query.GetString(GameDataQueryFields.RULER_IMAGE), query.GetInteger(GameDataQueryFields.MUSIC_ID), query.GetInteger(GameDataQueryFields.LEADERBOARD_ID), query.GetBool(GameDataQueryFields.ACHIEVEMENTS_ENABLED), query.GetBool(GameDataQueryFields.ACHIEVEMENTS_GLOBAL), query.GetBool(GameDataQueryFields.TUTORIAL));
		
		return levelpack;
	}

	/*----------------------------------------------------------------------*/
	
	// create object that holds level data from database query
	private LevelData CreateLevelDataObjectFromQuery(GameDataQuery query)
	{
		if (query.IsEmpty())
		{
			return null;
		}
		
		// The levelpack_id read here is what the position and next-level methods use to find the
		// level's pack.
		LevelData level = new LevelData(query.GetFieldID(), query.GetFieldEnabled(), query.GetString(GameDataQueryFields.IMAGE), query.GetInteger(GameDataQueryFields.LEVELPACK_ID), query.GetFieldOrder(), query.GetInteger(GameDataQueryFields.TUTORIAL_STEP), query.GetBool(GameDataQueryFields.SOLUTION_USE_PERMITTED), query.GetBool(GameDataQueryFields.ALWAYS_SHOW_SOLUTION));
		
		return level;
	}
	
	/*----------------------------------------------------------------------*/
	
	// create object that holds language data from database query
	private LanguageData CreateLanguageDataObjectFromQuery(GameDataQuery query)
	{
		if (query.IsEmpty())
		{
			return null;
		}
		
		// Builds the language from its short title, localized title, language code and order.
		LanguageData language = new LanguageData(query.GetFieldID(), query.GetFieldEnabled(), query.GetString(GameDataQueryFields.SHORT_TITLE), query.GetString(GameDataQueryFields.LOCALIZED_TITLE), query.GetString(GameDataQueryFields.LANGUAGE_CODE), query.GetFieldOrder());
		
		return language;
	}
	
	/*----------------------------------------------------------------------*/
	
	// create object that holds game mode data from database query
	private GameModeData CreateGameModeDataObjectFromQuery(GameDataQuery query)
	{
		if (query.IsEmpty())
		{
			return null;
		}
		
		// The seconds-per-star thresholds and score rates read here are the values GameModeData
		// uses in its star and score conversions.
		GameModeData gameMode = new GameModeData(query.GetFieldID(), query.GetFieldEnabled(), query.GetFieldTitle(), query.GetString(GameDataQueryFields.DESCRIPTION), query.GetString(GameDataQueryFields.DESCRIPTION_LOCKED), query.GetString(GameDataQueryFields.BIG_ICON_FILENAME), query.GetString(GameDataQueryFields.SMALL_ICON_FILENAME), query.GetFloat(GameDataQueryFields.SECONDS_FOR_STAR_1), query.GetFloat(GameDataQueryFields.SECONDS_FOR_STAR_2), query.GetFloat(GameDataQueryFields.SECONDS_FOR_STAR_3), query.GetFloat(GameDataQueryFields.AUTOCOMPLETION_ANGLE), query.GetFloat(GameDataQueryFields.INITIAL_SCORES_PER_LEVEL), query.GetFloat(GameDataQueryFields.SECONDS_FOR_CHEATING), query.GetFloat(GameDataQueryFields.SCORES_PER_SECOND), query.GetFloat(GameDataQueryFields.SCORES_PER_STAR), query.GetInteger(GameDataQueryFields.STARS_REQUIRED_TO_UNLOCK), query.GetBool(GameDataQueryFields.SHOW_GUIDES), query.GetFieldOrder(), query.GetBool(GameDataQueryFields.SHOW_TOP_HINT), query.GetBool(GameDataQueryFields.USE_LAYERS));
		
		return gameMode;
	}
	
	/*----------------------------------------------------------------------*/
	
	// create object that holds trophy data from database query
	private TrophyData CreateTrophyDataObjectFromQuery(GameDataQuery query)
	{
		if (query.IsEmpty())
		{
			return null;
		}
		
		// LEVELPACK_ID is read as an integer; how a NULL column reads depends on
		// GameDataQuery.GetInteger.
		TrophyData trophy = new TrophyData(query.GetFieldID(), query.GetFieldEnabled(), query.GetFieldOrder(), query.GetFieldTitle(), query.GetFieldDescription(), query.GetFieldImage(), query.GetInteger(GameDataQueryFields.LEVELPACK_ID));
		
		return trophy;
	}
	
	/*----------------------------------------------------------------------*/
	
	// create object that holds achievement data from database query
	private AchievementData CreateAchievementDataObjectFromQuery(GameDataQuery query)
	{
		if (query.IsEmpty())
		{
			return null;
		}
		
		// Per-platform service IDs are stored as strings; TYPE_ID is the column the type filters
		// above match against.
		AchievementData achievement = new AchievementData(query.GetFieldID(), query.GetFieldEnabled(), query.GetFieldOrder(), query.GetFieldTitle(), query.GetFieldDescription(), query.GetString(GameDataQueryFields.DESCRIPTION_UNLOCKED), query.GetString(GameDataQueryFields.ICON_FILENAME), query.GetString(GameDataQueryFields.GAMECENTER_ID_IPHONE), query.GetString(GameDataQueryFields.GAMECENTER_ID_IPAD), query.GetString(GameDataQueryFields.GAMECENTER_ID_MAC), query.GetString(GameDataQueryFields.AMAZON_GAMECIRCLE_ID), query.GetString(GameDataQueryFields.GOOGLE_PLAY_GAME_SERVICE_ID), query.GetInteger(GameDataQueryFields.LEVELPACK_ID), query.GetInteger(GameDataQueryFields.TYPE_ID));
		
		return achievement;
	}
	
	/*----------------------------------------------------------------------*/
	
	// create object that holds leaderboard data from database query
	private LeaderboardData CreateLeaderboardDataObjectFromQuery(GameDataQuery query)
	{
		if (query.IsEmpty())
		{
			return null;
		}
		
		// Leaderboards carry the same set of per-platform service IDs as achievements.
		LeaderboardData leaderboard = new LeaderboardData(query.GetFieldID(), query.GetFieldEnabled(), query.GetFieldTitle(), query.GetFieldDescription(), query.GetString(GameDataQueryFields.GAMECENTER_ID_IPHONE), query.GetString(GameDataQueryFields.GAMECENTER_ID_IPAD), query.GetString(GameDataQueryFields.GAMECENTER_ID_MAC), query.GetString(GameDataQueryFields.AMAZON_GAMECIRCLE_ID), query.GetString(GameDataQueryFields.GOOGLE_PLAY_GAME_SERVICE_ID));
		
		return leaderboard;
	}

	/*----------------------------------------------------------------------*/
	
	// create object that holds music data from database query
	private MusicData CreateMusicDataObjectFromQuery(GameDataQuery query)
	{
		if (query.IsEmpty())
		{
			return null;
		}
		
		// PLAY_IN_MENU is the flag GetMusicThatPlaysInMenu filters on.
		MusicData music = new MusicData(query.GetFieldID(), query.GetFieldEnabled(), query.GetString(GameDataQueryFields.FILENAME), query.GetBool(GameDataQueryFields.PLAY_IN_MENU));
		
		return music;
	}

	/*----------------------------------------------------------------------*/
	
	public static byte[] GetBytesFromStreamingAsset(string assetPath)
	{
		// Builds the path from Unity's streaming assets folder, which is where the database file
		// is read from.
		string assetPathUrl = Path.Combine(Application.streamingAssetsPath, assetPath);
		
		WWW www = new WWW(assetPathUrl);
		Download(www);
		// This loop spins until the request reports done, so the caller gets the complete bytes
		// synchronously.
		while(!www.isDone){}
		
		return www.bytes;
	}

	/*----------------------------------------------------------------------*/
	
	private SQLiteDB OpenDatabase()
	{
		// After the first successful open, every call returns the same connection; the file is
		// read only once.
		if (this.databaseConnection != null)
		{
			return this.databaseConnection;
		}
		
		// The field is set before the file is read, and cleared again below if this open fails, so a
		// later call opens anew.
		this.databaseConnection = new SQLiteDB();
		
		// The database file name comes from GlobalSettings, and the whole file is read into memory
		// before being opened.
		byte[] databaseBytes = GetBytesFromStreamingAsset(GlobalSettings.Instance.GetGameDataDatabaseFilename());
		
		if (databaseBytes != null)
		{
			try
			{
				MemoryStream databaseMemoryStream = new MemoryStream();
				databaseMemoryStream.Write(databaseBytes, 0, databaseBytes.Length);
				// The database is opened from the in-memory copy, not from a file path.
				databaseConnection.OpenStream("stream2", databaseMemoryStream);
				
				return this.databaseConnection;
			}
			catch(System.Exception exception)
			{
				// A failed open is logged instead of thrown, and the method goes on to return
				// null.
				Debug.Log("Opening database failed with exception: " + exception.ToString());
			}
		}

		this.databaseConnection = null;
		return null;
	}
	
	/*----------------------------------------------------------------------*/
	
	private void CloseDatabase(SQLiteDB database)
	{
	}
	
	/*-----------------------------------------------------------------------*/
	
	public static IEnumerator Download(WWW www)
	{
		// Yields the request itself, so a coroutine running this waits until the download
		// completes.
		yield return www;
	}
	
	/*----------------------------------------------------------------------*/

	public static GameDataManager Instance
	{
		get
		{
			// The manager is created on first access, and every later access returns that same
			// object and its cache.
			if (instance == null)
			{
				instance = new GameDataManager();
			}

			return instance;
		}
	}
}

/*----------------------------------------------------------------------*/
