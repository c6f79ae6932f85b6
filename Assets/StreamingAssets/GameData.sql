-- The game database: the build turns this file into GameData_GooglePlay.db (see src/Game.csproj).
-- Titles and descriptions are localization keys (Assets/Resources/Languages); file names name
-- Resources images (Images/<name>.png), level images (<images_path>/<image>.bp3d) and music.

CREATE TABLE levelpacks (id INTEGER PRIMARY KEY, enabled INTEGER, title TEXT, color_red INTEGER, color_green INTEGER, color_blue INTEGER, color_alpha INTEGER, "order" INTEGER, background_image TEXT, card_image TEXT, thumbnail_image TEXT, icon_image TEXT, pencil_image TEXT, ruler_image TEXT, music_id INTEGER, leaderboard_id INTEGER, images_path TEXT, achievements_enabled INTEGER, achievements_global_stats_inlcuded INTEGER, tutorial INTEGER);
INSERT INTO levelpacks VALUES
(1, 1, 'LEVELPACK_TUTORIAL', 255, 255, 255, 255, 1, 'background_tutorial', 'card_tutorial', 'thumbnail_tutorial', 'icon_tutorial', 'pencil_tutorial', 'ruler_tutorial', 2, NULL, 'Levels/Tutorial', 0, 0, 1),
(2, 1, 'LEVELPACK_HOUSES', 64, 128, 255, 255, 2, 'background_houses', 'card_houses', 'thumbnail_houses', 'icon_houses', 'pencil_houses', 'ruler_houses', 3, 2, 'Levels/Houses', 1, 1, 0),
(3, 1, 'LEVELPACK_MACHINES', 255, 128, 0, 255, 3, 'background_machines', 'card_machines', 'thumbnail_machines', 'icon_machines', 'pencil_machines', 'ruler_machines', 4, 3, 'Levels/Machines', 1, 1, 0);

CREATE TABLE levels (id INTEGER PRIMARY KEY, enabled INTEGER, image TEXT, levelpack_id INTEGER, "order" INTEGER, tutorial_step INTEGER, solution_use_permitted INTEGER, always_show_solution INTEGER);
INSERT INTO levels VALUES
(101, 1, 'cube', 1, 1, 0, 0, 0),
(102, 1, 'table', 1, 2, 3, 0, 0),
(103, 1, 'chair', 1, 3, NULL, 1, 1),
(201, 1, 'cottage', 2, 1, NULL, 1, 0),
(202, 1, 'tower', 2, 2, NULL, 1, 0),
(203, 1, 'barn', 2, 3, NULL, 1, 0),
(204, 1, 'castle', 2, 4, NULL, 1, 0),
(205, 0, 'lighthouse', 2, 5, NULL, 1, 0),
(301, 1, 'gear', 3, 1, NULL, 1, 0),
(302, 1, 'bicycle', 3, 2, NULL, 1, 0),
(303, 1, 'crane', 3, 3, NULL, 1, 0);

CREATE TABLE gameplay_modes (id INTEGER PRIMARY KEY, enabled INTEGER, title TEXT, description TEXT, description_locked TEXT, big_icon_filename TEXT, small_icon_filename TEXT, seconds_for_star_1 REAL, seconds_for_star_2 REAL, seconds_for_star_3 REAL, autocompletion_angle REAL, initial_scores_per_level REAL, seconds_for_cheating REAL, scores_per_second REAL, scores_per_star REAL, stars_required_to_unlock INTEGER, show_guides INTEGER, "order" INTEGER, show_top_hint INTEGER, use_layers INTEGER);
INSERT INTO gameplay_modes VALUES
(1, 1, 'GAME_MODE_NORMAL', 'GAME_MODE_NORMAL_DESCRIPTION', 'GAME_MODE_LOCKED_DESCRIPTION', 'mode_normal', 'mode_normal_small', 20, 40, 60, 15, 1000, 60, -10, 100, 0, 1, 1, 1, 0),
(2, 1, 'GAME_MODE_ADVANCED', 'GAME_MODE_ADVANCED_DESCRIPTION', 'GAME_MODE_LOCKED_DESCRIPTION', 'mode_advanced', 'mode_advanced_small', 15, 30, 45, 10, 1500, 60, -10, 150, 6, 0, 2, 0, 0),
(3, 1, 'GAME_MODE_PRO', 'GAME_MODE_PRO_DESCRIPTION', 'GAME_MODE_LOCKED_DESCRIPTION', 'mode_pro', 'mode_pro_small', 10, 20, 30, 5, 2000, 60, -10, 200, 15, 0, 3, 0, 1);

CREATE TABLE languages (id INTEGER PRIMARY KEY, enabled INTEGER, short_title TEXT, localized_title TEXT, language_code TEXT, "order" INTEGER);
INSERT INTO languages VALUES
(1, 1, 'EN', 'LANGUAGE_ENGLISH', 'en', 1),
(2, 1, 'DE', 'LANGUAGE_GERMAN', 'de', 2),
(3, 1, 'FR', 'LANGUAGE_FRENCH', 'fr', 3),
(4, 1, 'IT', 'LANGUAGE_ITALIAN', 'it', 4),
(5, 1, 'ES', 'LANGUAGE_SPANISH', 'es', 5),
(6, 1, 'PT', 'LANGUAGE_PORTUGUESE', 'pt', 6),
(7, 1, 'RU', 'LANGUAGE_RUSSIAN', 'ru', 7);

CREATE TABLE trophies (id INTEGER PRIMARY KEY, enabled INTEGER, "order" INTEGER, title TEXT, description TEXT, image TEXT, levelpack_id INTEGER);
INSERT INTO trophies VALUES
(1, 1, 4, 'TROPHY_ALL_PACKS', 'TROPHY_ALL_PACKS_DESCRIPTION', 'trophy_all_packs', NULL),
(2, 1, 1, 'TROPHY_TUTORIAL', 'TROPHY_TUTORIAL_DESCRIPTION', 'trophy_tutorial', 1),
(3, 1, 2, 'TROPHY_HOUSES', 'TROPHY_HOUSES_DESCRIPTION', 'trophy_houses', 2),
(4, 1, 3, 'TROPHY_MACHINES', 'TROPHY_MACHINES_DESCRIPTION', 'trophy_machines', 3),
(5, 1, 5, 'TROPHY_FACEBOOK', 'TROPHY_FACEBOOK_DESCRIPTION', 'trophy_facebook', NULL),
(11, 1, 6, 'TROPHY_RECOMMENDATION', 'TROPHY_RECOMMENDATION_DESCRIPTION', 'trophy_recommendation', NULL);

-- type_id as AchievementsSettings maps them: 1 level pack, 2 half level pack, 3 level result,
-- 4 all level packs result, 5 game modes, 7 level pack result.
CREATE TABLE achievements (id INTEGER PRIMARY KEY, enabled INTEGER, "order" INTEGER, title TEXT, description TEXT, description_unlocked TEXT, icon_filename TEXT, gamecenter_id_iphone TEXT, gamecenter_id_ipad TEXT, gamecenter_id_mac TEXT, amazon_gamecircle_id TEXT, google_play_game_service_id TEXT, levelpack_id INTEGER, type_id INTEGER);
INSERT INTO achievements VALUES
(4, 1, 1, 'ACH_FIRST_STEPS', 'ACH_FIRST_STEPS_DESCRIPTION', 'ACH_FIRST_STEPS_DESCRIPTION', 'achievement_first_steps', 'ach.first_steps', 'ach.first_steps', 'ach.first_steps', 'amzn.ach_first_steps', 'ach_first_steps', NULL, 3),
(26, 1, 2, 'ACH_FAST_AND_EASY', 'ACH_FAST_AND_EASY_DESCRIPTION', 'ACH_FAST_AND_EASY_DESCRIPTION', 'achievement_fast_and_easy', 'ach.fast_and_easy', 'ach.fast_and_easy', 'ach.fast_and_easy', 'amzn.ach_fast_and_easy', 'ach_fast_and_easy', NULL, 3),
(27, 1, 3, 'ACH_LIGHTNING', 'ACH_LIGHTNING_DESCRIPTION', 'ACH_LIGHTNING_DESCRIPTION', 'achievement_lightning', 'ach.lightning', 'ach.lightning', 'ach.lightning', 'amzn.ach_lightning', 'ach_lightning', NULL, 3),
(34, 1, 4, 'ACH_PLAYED_TWICE', 'ACH_PLAYED_TWICE_DESCRIPTION', 'ACH_PLAYED_TWICE_DESCRIPTION', 'achievement_played_twice', 'ach.played_twice', 'ach.played_twice', 'ach.played_twice', 'amzn.ach_played_twice', 'ach_played_twice', NULL, 3),
(35, 1, 5, 'ACH_RESULT_IMPROVED', 'ACH_RESULT_IMPROVED_DESCRIPTION', 'ACH_RESULT_IMPROVED_DESCRIPTION', 'achievement_result_improved', 'ach.result_improved', 'ach.result_improved', 'ach.result_improved', 'amzn.ach_result_improved', 'ach_result_improved', NULL, 3),
(40, 1, 6, 'ACH_PRO_BABY', 'ACH_PRO_BABY_DESCRIPTION', 'ACH_PRO_BABY_DESCRIPTION', 'achievement_pro_baby', 'ach.pro_baby', 'ach.pro_baby', 'ach.pro_baby', 'amzn.ach_pro_baby', 'ach_pro_baby', NULL, 3),
(38, 1, 7, 'ACH_TWO_SIDED', 'ACH_TWO_SIDED_DESCRIPTION', 'ACH_TWO_SIDED_DESCRIPTION', 'achievement_two_sided', 'ach.two_sided', 'ach.two_sided', 'ach.two_sided', 'amzn.ach_two_sided', 'ach_two_sided', NULL, 3),
(39, 1, 8, 'ACH_MASTER_OF_LAYERS', 'ACH_MASTER_OF_LAYERS_DESCRIPTION', 'ACH_MASTER_OF_LAYERS_DESCRIPTION', 'achievement_master_of_layers', 'ach.master_of_layers', 'ach.master_of_layers', 'ach.master_of_layers', 'amzn.ach_master_of_layers', 'ach_master_of_layers', NULL, 3),
(10, 1, 9, 'ACH_HOUSES_COMPLETED', 'ACH_HOUSES_COMPLETED_DESCRIPTION', 'ACH_HOUSES_COMPLETED_DESCRIPTION', 'achievement_houses_completed', 'ach.houses_completed', 'ach.houses_completed', 'ach.houses_completed', 'amzn.ach_houses_completed', 'ach_houses_completed', 2, 1),
(11, 1, 10, 'ACH_HOUSES_HALF', 'ACH_HOUSES_HALF_DESCRIPTION', 'ACH_HOUSES_HALF_DESCRIPTION', 'achievement_houses_half', 'ach.houses_half', 'ach.houses_half', 'ach.houses_half', 'amzn.ach_houses_half', 'ach_houses_half', 2, 2),
(12, 1, 11, 'ACH_MACHINES_COMPLETED', 'ACH_MACHINES_COMPLETED_DESCRIPTION', 'ACH_MACHINES_COMPLETED_DESCRIPTION', 'achievement_machines_completed', 'ach.machines_completed', 'ach.machines_completed', 'ach.machines_completed', 'amzn.ach_machines_completed', 'ach_machines_completed', 3, 1),
(13, 1, 12, 'ACH_MACHINES_HALF', 'ACH_MACHINES_HALF_DESCRIPTION', 'ACH_MACHINES_HALF_DESCRIPTION', 'achievement_machines_half', 'ach.machines_half', 'ach.machines_half', 'ach.machines_half', 'amzn.ach_machines_half', 'ach_machines_half', 3, 2),
(28, 1, 13, 'ACH_THAT_WAS_FAST', 'ACH_THAT_WAS_FAST_DESCRIPTION', 'ACH_THAT_WAS_FAST_DESCRIPTION', 'achievement_that_was_fast', 'ach.that_was_fast', 'ach.that_was_fast', 'ach.that_was_fast', 'amzn.ach_that_was_fast', 'ach_that_was_fast', NULL, 7),
(29, 1, 14, 'ACH_HURRICANE', 'ACH_HURRICANE_DESCRIPTION', 'ACH_HURRICANE_DESCRIPTION', 'achievement_hurricane', 'ach.hurricane', 'ach.hurricane', 'ach.hurricane', 'amzn.ach_hurricane', 'ach_hurricane', NULL, 7),
(17, 1, 15, 'ACH_ALL_PACKS_MASTER', 'ACH_ALL_PACKS_MASTER_DESCRIPTION', 'ACH_ALL_PACKS_MASTER_DESCRIPTION', 'achievement_all_packs_master', 'ach.all_packs_master', 'ach.all_packs_master', 'ach.all_packs_master', 'amzn.ach_all_packs_master', 'ach_all_packs_master', NULL, 4),
(30, 1, 16, 'ACH_UNSTOPPABLE_HURRICANE', 'ACH_UNSTOPPABLE_HURRICANE_DESCRIPTION', 'ACH_UNSTOPPABLE_HURRICANE_DESCRIPTION', 'achievement_unstoppable_hurricane', 'ach.unstoppable_hurricane', 'ach.unstoppable_hurricane', 'ach.unstoppable_hurricane', 'amzn.ach_unstoppable_hurricane', 'ach_unstoppable_hurricane', NULL, 4),
(31, 1, 17, 'ACH_ONE_STAR', 'ACH_ONE_STAR_DESCRIPTION', 'ACH_ONE_STAR_DESCRIPTION', 'achievement_one_star', 'ach.one_star', 'ach.one_star', 'ach.one_star', 'amzn.ach_one_star', 'ach_one_star', NULL, 4),
(32, 1, 18, 'ACH_TWO_STARS', 'ACH_TWO_STARS_DESCRIPTION', 'ACH_TWO_STARS_DESCRIPTION', 'achievement_two_stars', 'ach.two_stars', 'ach.two_stars', 'ach.two_stars', 'amzn.ach_two_stars', 'ach_two_stars', NULL, 4),
(33, 1, 19, 'ACH_THREE_STARS', 'ACH_THREE_STARS_DESCRIPTION', 'ACH_THREE_STARS_DESCRIPTION', 'achievement_three_stars', 'ach.three_stars', 'ach.three_stars', 'ach.three_stars', 'amzn.ach_three_stars', 'ach_three_stars', NULL, 4),
(41, 1, 20, 'ACH_REVOLUTIONS', 'ACH_REVOLUTIONS_DESCRIPTION', 'ACH_REVOLUTIONS_DESCRIPTION', 'achievement_revolutions', 'ach.revolutions', 'ach.revolutions', 'ach.revolutions', 'amzn.ach_revolutions', 'ach_revolutions', NULL, 4),
(42, 1, 21, 'ACH_MR_AWESOMENESS', 'ACH_MR_AWESOMENESS_DESCRIPTION', 'ACH_MR_AWESOMENESS_DESCRIPTION', 'achievement_mr_awesomeness', 'ach.mr_awesomeness', 'ach.mr_awesomeness', 'ach.mr_awesomeness', 'amzn.ach_mr_awesomeness', 'ach_mr_awesomeness', NULL, 4),
(36, 1, 22, 'ACH_GETTING_THE_HANG', 'ACH_GETTING_THE_HANG_DESCRIPTION', 'ACH_GETTING_THE_HANG_DESCRIPTION', 'achievement_getting_the_hang', 'ach.getting_the_hang', 'ach.getting_the_hang', 'ach.getting_the_hang', 'amzn.ach_getting_the_hang', 'ach_getting_the_hang', NULL, 5),
(37, 1, 23, 'ACH_GO_PRO', 'ACH_GO_PRO_DESCRIPTION', 'ACH_GO_PRO_DESCRIPTION', 'achievement_go_pro', 'ach.go_pro', 'ach.go_pro', 'ach.go_pro', 'amzn.ach_go_pro', 'ach_go_pro', NULL, 5);

CREATE TABLE leaderboards (id INTEGER PRIMARY KEY, enabled INTEGER, title TEXT, description TEXT, gamecenter_id_iphone TEXT, gamecenter_id_ipad TEXT, gamecenter_id_mac TEXT, amazon_gamecircle_id TEXT, google_play_game_service_id TEXT);
INSERT INTO leaderboards VALUES
(1, 1, 'LEADERBOARD_TOTAL', 'LEADERBOARD_TOTAL_DESCRIPTION', 'lb.total', 'lb.total', 'lb.total', 'amzn.lb_total', 'lb_total'),
(2, 1, 'LEADERBOARD_HOUSES', 'LEADERBOARD_HOUSES_DESCRIPTION', 'lb.houses', 'lb.houses', 'lb.houses', 'amzn.lb_houses', 'lb_houses'),
(3, 1, 'LEADERBOARD_MACHINES', 'LEADERBOARD_MACHINES_DESCRIPTION', 'lb.machines', 'lb.machines', 'lb.machines', 'amzn.lb_machines', 'lb_machines');

CREATE TABLE music (id INTEGER PRIMARY KEY, enabled INTEGER, filename TEXT, play_in_menu INTEGER);
INSERT INTO music VALUES
(1, 1, 'Music/menu', 1),
(2, 1, 'Music/tutorial', 0),
(3, 1, 'Music/houses', 0),
(4, 1, 'Music/machines', 0);
