/// <summary>
/// Groups one analytics logger per section of the game, so callers can write, for example,
/// AnalyticsManager.Instance.Log.Game.LogLevelStart(...). Each logger is created once in the
/// constructor and exposed through a read-only property. The properties are therefore never null,
/// and each section keeps a single instance for the life of its AnalyticsLog. The Achievements,
/// Credits, Game and GameModes loggers derive from AnalyticsLogger, which prefixes event names with
/// the section title and hands the events to AnalyticsManager.
/// </summary>
public class AnalyticsLog {
	
	private	AnalyticsLoggerMainMenu	_mainMenu;
	public	AnalyticsLoggerMainMenu	MainMenu	{ get { return _mainMenu; } }

	private	AnalyticsLoggerOptions	_options;
	public	AnalyticsLoggerOptions	Options		{ get { return _options; } }

	private AnalyticsLoggerLanguage	_language;
	public	AnalyticsLoggerLanguage	Language	{ get { return _language; } }

	private AnalyticsLoggerCredits	_credits;
	public	AnalyticsLoggerCredits	Credits		{ get { return _credits; } }
		
	private AnalyticsLoggerTrophies	_trophies;
	public	AnalyticsLoggerTrophies	Trophies	{ get { return _trophies; } }

	private AnalyticsLoggerAchievements	_achievements;
	public	AnalyticsLoggerAchievements	Achievements{ get { return _achievements; } }
	
	private AnalyticsLoggerLevelPacks	_levelpacks;
	public	AnalyticsLoggerLevelPacks	LevelPacks	{ get { return _levelpacks; } }
	
	private AnalyticsLoggerGameModes	_gameModes;
	public	AnalyticsLoggerGameModes	GameModes	{ get { return _gameModes; } }
	
	private AnalyticsLoggerLevels		_levels;
	public	AnalyticsLoggerLevels		Levels		{ get { return _levels; } }

	private AnalyticsLoggerGame		_game;
	public	AnalyticsLoggerGame		Game		{ get { return _game; } }
		
	private AnalyticsLoggerIAP		_iap;
	public	AnalyticsLoggerIAP		IAP			{ get { return _iap; } }
	
	private AnalyticsLoggerSystem	_system;
	public	AnalyticsLoggerSystem	System		{ get { return _system; } }
	
	private AnalyticsLoggerUsage	_usage;
	public	AnalyticsLoggerUsage	Usage		{ get { return _usage; } }
	
	private AnalyticsLoggerSocial	_social;
	public	AnalyticsLoggerSocial	Social		{ get { return _social; } }

	
	public AnalyticsLog() {
		
		_mainMenu		= new AnalyticsLoggerMainMenu();
		_options		= new AnalyticsLoggerOptions();
		_language		= new AnalyticsLoggerLanguage();
		_credits		= new AnalyticsLoggerCredits();

		_trophies		= new AnalyticsLoggerTrophies();
		_achievements	= new AnalyticsLoggerAchievements();
		_levelpacks		= new AnalyticsLoggerLevelPacks();
		_gameModes		= new AnalyticsLoggerGameModes();
		_levels			= new AnalyticsLoggerLevels();
		
		_game			= new AnalyticsLoggerGame();

		_iap			= new AnalyticsLoggerIAP();

		_system			= new AnalyticsLoggerSystem();

		_usage			= new AnalyticsLoggerUsage();

		_social			= new AnalyticsLoggerSocial();
	}
	
}
