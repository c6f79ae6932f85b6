using UnityEngine;


/// <summary>
/// Game modes settings.
/// </summary>
public class GameModesSettings
{
	// ID's
	public const int NORMAL_MODE_ID = 1;
	/// <summary>
	/// Mode ids run consecutively from 1 to 3. As constants they can be read without touching
	/// Instance.
	/// </summary>
	public const int ADVANCED_MODE_ID = 2;
	public const int PRO_MODE_ID = 3;


	/// <summary>
	/// Initializes a new instance of the <see cref="GameModesSettings"/> class.
	/// </summary>
	public GameModesSettings()
	{
	}


	#region Public members

	private static GameModesSettings instance;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static GameModesSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameModesSettings();
			}
			return instance;
		}
	}

	#endregion
}
