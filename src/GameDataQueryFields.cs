/*
 * Collects the names of data fields as public static strings, one per field, written in lower-case
 * snake case. The groups line up with the constructor parameters of the record classes. ID,
 * ENABLED, ORDER, TITLE and DESCRIPTION are shared by most record types, so changing one of those
 * values affects every place that reads the field through that constant.
 */
using UnityEngine;

public class GameDataQueryFields {

	/// <summary>
	/// General fields followed by level pack fields: colour channels, image names, music and
	/// leaderboard IDs, the two achievement flags and the tutorial flag, matching the LevelPackData
	/// constructor.
	/// </summary>
	public static string ID = "id";
	public static string ENABLED = "enabled";
	public static string ORDER = "order";
	public static string TITLE = "title";
	public static string DESCRIPTION = "description";
	public static string COLOR_RED = "color_red";
	public static string COLOR_GREEN = "color_green";
	public static string COLOR_BLUE = "color_blue";
	public static string COLOR_ALPHA = "color_alpha";
	public static string BACKGROUND_IMAGE = "background_image";
	public static string CARD_IMAGE = "card_image";
	public static string THUMDNAIL_IMAGE = "thumbnail_image";
	public static string ICON_IMAGE = "icon_image";
	public static string PENCIL_IMAGE = "pencil_image";
	public static string RULER_IMAGE = "ruler_image";
	public static string MUSIC_ID = "music_id";
	public static string LEADERBOARD_ID = "leaderboard_id";
	public static string IMAGES_PATH = "images_path";
	public static string ACHIEVEMENTS_ENABLED = "achievements_enabled";
	public static string ACHIEVEMENTS_GLOBAL = "achievements_global_stats_inlcuded";
	public static string TUTORIAL = "tutorial";

	/// <summary>
	/// Level fields (image through always_show_solution), then language fields (short_title through
	/// language_code), then game mode fields (description_locked through use_layers).
	/// </summary>
	public static string IMAGE = "image";
	public static string LEVELPACK_ID = "levelpack_id";
	public static string TUTORIAL_STEP = "tutorial_step";
	public static string SOLUTION_USE_PERMITTED = "solution_use_permitted";
	public static string ALWAYS_SHOW_SOLUTION = "always_show_solution";
	public static string SHORT_TITLE = "short_title";
	public static string LOCALIZED_TITLE = "localized_title";
	public static string LANGUAGE_CODE = "language_code";
	public static string DESCRIPTION_LOCKED = "description_locked";
	public static string BIG_ICON_FILENAME = "big_icon_filename";
	public static string SMALL_ICON_FILENAME = "small_icon_filename";
	public static string SECONDS_FOR_STAR_1 = "seconds_for_star_1";
	public static string SECONDS_FOR_STAR_2 = "seconds_for_star_2";
	public static string SECONDS_FOR_STAR_3 = "seconds_for_star_3";
	public static string AUTOCOMPLETION_ANGLE = "autocompletion_angle";
	public static string INITIAL_SCORES_PER_LEVEL = "initial_scores_per_level";
	public static string SECONDS_FOR_CHEATING = "seconds_for_cheating";
	public static string SCORES_PER_SECOND = "scores_per_second";
	public static string SCORES_PER_STAR = "scores_per_star";
	public static string STARS_REQUIRED_TO_UNLOCK = "stars_required_to_unlock";
	public static string SHOW_GUIDES = "show_guides";
	public static string SHOW_TOP_HINT = "show_top_hint";
	public static string USE_LAYERS = "use_layers";

	/// <summary>
	/// Achievement and leaderboard fields: the unlocked description, icon, one ID for each platform
	/// service, and the achievement type.
	/// </summary>
	public static string DESCRIPTION_UNLOCKED = "description_unlocked";
	public static string ICON_FILENAME = "icon_filename";
	public static string GAMECENTER_ID_IPHONE = "gamecenter_id_iphone";
	public static string GAMECENTER_ID_IPAD = "gamecenter_id_ipad";
	public static string GAMECENTER_ID_MAC = "gamecenter_id_mac";
	public static string AMAZON_GAMECIRCLE_ID = "amazon_gamecircle_id";
	public static string GOOGLE_PLAY_GAME_SERVICE_ID = "google_play_game_service_id";
	public static string TYPE_ID = "type_id";

	/// <summary>
	/// Music fields, matching the MusicData constructor.
	/// </summary>
	public static string FILENAME = "filename";
	public static string PLAY_IN_MENU = "play_in_menu";
}
