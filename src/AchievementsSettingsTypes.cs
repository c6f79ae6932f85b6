/// <summary>
/// Kinds of achievement settings: per levelpack, per result, per game mode, or editor.
/// </summary>
public enum AchievementsSettingsTypes {
	Levelpacks,
	HalfLevelpacks,
	LevelResult,
	LevelpackResult,
	AllLevelpacksResult,
	GameModes,
	Editor
}
