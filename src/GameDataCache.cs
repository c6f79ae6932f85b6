/*
 * Keeps in-memory lists of game modes, level packs and levels, plus a separate list of level IDs
 * for each levelpack. Records come in through CacheObject, which routes them by exact type to
 * private add methods that turn away any record whose ID is already cached. Level IDs come in
 * separately through CacheLevelIDForLevelpackWithID and are not linked to the cached LevelData
 * objects. Every lookup is a linear scan that returns the first match or null, except the
 * levels-by-levelpack query, which returns an empty list. No method removes anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameDataCache {

	private List<GameModeData> gameModes;
	private List<LevelPackData> levelPacks;
	private List<LevelData> levels;
	
	/// <summary>
	/// Each entry pairs one levelpack ID with its level IDs; this list is filled only by
	/// CacheLevelIDForLevelpackWithID.
	/// </summary>
	private List<LevelPackLevelsIDs> levelIDs;

	public GameDataCache() {
		gameModes = new List<GameModeData>();
		levelPacks = new List<LevelPackData>();
		levels = new List<LevelData>();
		levelIDs = new List<LevelPackLevelsIDs>();
	}

	public bool CacheObject(System.Object objectToCache) {
		if (objectToCache == null) {
			return false;
		}
		else {
			// Compares the exact type, so a subclass is not matched. GameModeData, LevelPackData
			// and LevelData are handled here, and every other type returns false.
			if (objectToCache.GetType() == typeof(GameModeData)) {
				return CacheGameModeData(objectToCache as GameModeData);
			}
			if (objectToCache.GetType() == typeof(LevelPackData)) {
				return CacheLevelPackData(objectToCache as LevelPackData);
			}
			if (objectToCache.GetType() == typeof(LevelData)) {
				return CacheLevelData(objectToCache as LevelData);
			}
		}

		return false;
	}

	/// <summary>
	/// The three ID lookups below scan in insertion order; the add methods reject duplicate IDs, so
	/// at most one record matches.
	/// </summary>
	public GameModeData GetCachedGameModeWithID(int gameModeID) {
		foreach (GameModeData gameMode in gameModes) {
			if (gameMode.GetID() == gameModeID) {
				return gameMode;
			}
		}

		return null;
	}

	public LevelPackData GetCachedLevelPackWithID(int levelPackID) {
		foreach (LevelPackData levelPack in levelPacks) {
			if (levelPack.GetID() == levelPackID) {
				return levelPack;
			}
		}
		
		return null;
	}

	public LevelData GetCachedLevelWithID(int levelID) {
		foreach (LevelData level in levels) {
			if (level.GetID() == levelID) {
				return level;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Builds a new list on each call by filtering the cached LevelData on its levelpack ID,
	/// keeping cache order; no match gives an empty list, never null.
	/// </summary>
	public List<LevelData> GetCachedLevelsForLevelPackWithID(int levelpackID) {
		List<LevelData> levelsResult = new List<LevelData>();
		
		foreach (LevelData level in levels) {
			if (level.GetLevelpackID() == levelpackID) {
				levelsResult.Add(level);
			}
		}

		return levelsResult;
	}

	/// <summary>
	/// Returns the entry's own list rather than a copy, so a caller that changes it changes the
	/// cache; it returns null when that levelpack has no entry yet.
	/// </summary>
	public List<int> GetCachedLevelsIDsForLevelPackWithID(int levelpackID) {
		foreach (LevelPackLevelsIDs ids in levelIDs) {
			if (ids.GetLevelPackID() == levelpackID) {
				return ids.GetIDs();
			}
		}

		return null;
	}

	/// <summary>
	/// Returns false and keeps the record that was cached first when the ID is already present. The
	/// three add methods are reached only through CacheObject, which has already rejected null.
	/// </summary>
	private bool CacheGameModeData(GameModeData gamemode) {
		if (GetCachedGameModeWithID(gamemode.GetID()) != null) {
			return false;
		}

		gameModes.Add(gamemode);
		return true;
	}

	private bool CacheLevelPackData(LevelPackData levelpack) {
		if (GetCachedLevelPackWithID(levelpack.GetID()) != null) {
			return false;
		}
		
		levelPacks.Add(levelpack);

		return true;
	}

	private bool CacheLevelData(LevelData level) {
		if (GetCachedLevelWithID(level.GetID()) != null) {
			return false;
		}
		
		levels.Add(level);

		return true;
	}

	/// <summary>
	/// If the levelpack already has an entry, the result comes from AddID, which is false for a
	/// repeated level ID. Otherwise a new entry is made holding just this ID, and the result is
	/// true.
	/// </summary>
	public bool CacheLevelIDForLevelpackWithID(int levelID, int levelpackID) {
		foreach (LevelPackLevelsIDs ids in levelIDs) {
			if (ids.GetLevelPackID() == levelpackID) {
				return ids.AddID(levelID);
			}
		}
		
		LevelPackLevelsIDs levelpackIDs = new LevelPackLevelsIDs(levelpackID);
		levelpackIDs.AddID(levelID);
		levelIDs.Add(levelpackIDs);

		return true;
	}

	internal class LevelPackLevelsIDs {

		private int _levelpackID;
		private List<int> _ids;

		public LevelPackLevelsIDs(int levelpackID) {
			_levelpackID = levelpackID;
			_ids = new List<int>();
		}

		public List<int> GetIDs() {
			return _ids;
		}

		public int GetLevelPackID() {
			return _levelpackID;
		}

		/// <summary>
		/// Contains is a linear search, so each add costs time proportional to the IDs already
		/// stored for that levelpack.
		/// </summary>
		public bool AddID(int newID) {
			if (!_ids.Contains(newID)) {
				_ids.Add(newID);
				return true;
			}

			return false;
		}
	}
}
