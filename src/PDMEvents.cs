/// <summary>
/// Player-data event delegates for trophy, achievement and game-mode unlocks and for showing the
/// rate-me popup.
/// </summary>
public delegate void PDMEventTrophyUnlocked(int trophyID);
public delegate void PDMEventAchievementUnlocked(int achievementID);
public delegate void PDMEventGameModeUnlocked(int gameModeID);
public delegate void PDMEventShowRateMePopup();
