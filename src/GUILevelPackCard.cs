/*
 * Builds one level pack card: it fills the card's labels, textures, progress bar and star icon
 * from stats passed in, animates the card into view, and forwards clicks on the card or its play
 * button to a target set by the caller. InitWithValues loads both textures and then sets every
 * field, ending with a tint over the info area. CreatePlayButtonCallback must run before clicks
 * can reach the caller. The card keeps the caller's target in a disabled UIButtonMessage on its
 * own object, and PlayButtonClicked reads it back. Destroying the card unloads both textures it
 * loaded.
 */
using UnityEngine;

public class GUILevelPackCard : GUIPageObjectWithID
{
    public UITexture backgroundTexture;
    public UITexture iconTexture;
	public GameObject infoContainer;
	public UILabel titleLabel;
	public UILabel levelsProgressLabel;
	public UILabel starsLabel;
	public UILabel scoreLabel;
	public UILabel timeLabel;
	public UIButton closeButton;
	public UIButton cardButton;
	public UIButton playButton;
	public UISprite starIcon;
	public UISprite progressBar;

	/// <summary>
	/// Frees the textures taken from Resources by InitWithValues, then asks Unity to release any
	/// assets nothing refers to.
	/// </summary>
	void OnDestroy()
	{
		UnloadBackgroundTexture();
		UnloadIconTexture();
	}

	/// <summary>
	/// Localizes the NGUI labels, then tweens the card to local (0, 0, -2) at full scale.
	/// </summary>
	public void Show()
	{
		LocalizationManager.Instance.LocalizeNGUI();

		iTween.MoveTo(gameObject, iTween.Hash(
			iTweenParameters.position, new Vector3(0, 0, -2),
			iTweenParameters.islocal, true));

		iTween.ScaleTo(gameObject, iTween.Hash(
			"scale", Vector3.one,
			iTweenParameters.islocal, true));
	}

	public void Hide()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// The textures are loaded before the text because SetColor, which runs last, also tints
	/// iconTexture.
	/// </summary>
	public void InitWithValues(string title, string backgroundTextureFilename, string iconTextureFilename, Color color,
							   int levelsCompleted, int totalLevels, int starsUnlocked, int totalStars, int timePlayed, int score)
	{
		LoadBackgroundTexture(backgroundTextureFilename);
		LoadIconTexture(iconTextureFilename);

		SetTitle(title);
		SetLevelsProgress(levelsCompleted, totalLevels);
		SetStarsValue(starsUnlocked, totalStars);
		SetScore(score);
		SetTime(timePlayed);
		SetColor(color);
	}

	/// <summary>
	/// The messenger on the card itself is disabled, so it reacts to no click and only stores the
	/// caller's target and function name. The card and play buttons each get an enabled messenger
	/// that calls PlayButtonClicked on this card, which then reads back the stored target.
	/// </summary>
	public void CreatePlayButtonCallback(GameObject target, string functionName)
	{
		var messenger = gameObject.AddComponent<UIButtonMessage>();
		messenger.target = target;
		messenger.functionName = functionName;
		messenger.enabled = false;

		if (cardButton != null)
		{
			messenger = cardButton.gameObject.AddComponent<UIButtonMessage>();
			messenger.target = gameObject;
			messenger.functionName = "PlayButtonClicked";
		}

		if (playButton != null)
		{
			messenger = playButton.gameObject.AddComponent<UIButtonMessage>();
			messenger.target = gameObject;
			messenger.functionName = "PlayButtonClicked";
		}

	}

	/// <summary>
	/// Unlike the play path, the close button messages the caller's target directly.
	/// </summary>
	public void CreateCloseButtonCallback(GameObject target, string functionName)
	{
		var messenger = closeButton.gameObject.AddComponent<UIButtonMessage>();
		messenger.target = target;
		messenger.functionName = functionName;
	}

	/// <summary>
	/// Does nothing if CreatePlayButtonCallback has not added the stored messenger. The caller
	/// receives this card's gameObject, not the button that was pressed.
	/// </summary>
	private void PlayButtonClicked(GameObject button)
	{
		Debug.Log("Hello");
		var messenger = gameObject.GetComponent<UIButtonMessage>();
		if (messenger != null)
		{
			// Sent for this messenger only: a "Send" message would reach every messenger on the
			// card (the more games card has two).
			messenger.target.SendMessage(messenger.functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	#region Private Methods

	private void LoadIconTexture(string texturePath)
	{
		Texture2D texture = Resources.Load(texturePath, typeof(Texture2D)) as Texture2D;
		iconTexture.mainTexture = texture;
	}

	public void LoadBackgroundTexture(string texturePath)
	{
		Texture2D texture = Resources.Load(texturePath, typeof(Texture2D)) as Texture2D;
		backgroundTexture.mainTexture = texture;
	}

	private void UnloadBackgroundTexture()
	{
		if (backgroundTexture != null && backgroundTexture.mainTexture != null)
		{
			Resources.UnloadAsset(backgroundTexture.mainTexture);
			backgroundTexture.mainTexture = null;
		}
		Resources.UnloadUnusedAssets();
	}

	private void UnloadIconTexture()
	{
		if (iconTexture != null && iconTexture.mainTexture != null)
		{
			Resources.UnloadAsset(iconTexture.mainTexture);
			iconTexture.mainTexture = null;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The title is a key looked up on the level pack names page, not shown text.
	/// </summary>
	private void SetTitle(string title)
	{
		titleLabel.text = LocalizationManager.Instance.Get(title, LocalizationPages.LevelPackNames);
	}

	private void SetLevelsProgress(int levelsCompleted, int totalLevels)
	{
		levelsProgressLabel.text = string.Format("{0}/{1}", levelsCompleted, totalLevels);

		// The bar's current x scale counts as full width. For example, a scale of 200 with 3 of 10
		// levels gives 60. With no levels completed the result is 0 and the bar is hidden.
		Vector3 barScale = progressBar.transform.localScale;
		barScale.x = barScale.x * levelsCompleted / totalLevels;

		if (barScale.x <= 0)
		{
			NGUITools.SetActive(progressBar.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(progressBar.gameObject, true);
			progressBar.transform.localScale = barScale;
		}

	}

	private void SetStarsValue(int starsUnlocked, int totalStars)
	{
		starsLabel.text = string.Format("{0}/{1}", starsUnlocked, totalStars);

		// Puts the star icon just right of the printed label text. The x position is the label's
		// x, plus the text width in the label's scale, plus half the icon's width, plus a 2 unit
		// gap.
		Vector3 iconPosition = starIcon.transform.localPosition;
		iconPosition.x = starsLabel.transform.localPosition.x 
			+ starsLabel.font.CalculatePrintedSize(starsLabel.text, starsLabel.supportEncoding, starsLabel.symbolStyle).x * starsLabel.transform.localScale.x 
			+ starIcon.transform.localScale.x * 0.5f 
			+ 2;

		starIcon.transform.localPosition = iconPosition;
	}

	private void SetScore(int currentScore)
	{
		// The "n0" format adds group separators and no decimals.
		scoreLabel.text = string.Format("{0:n0}", currentScore);
	}


	private void SetTime(int time)
	{
		// Shows total minutes and seconds. For example, 3725 seconds is 1 hour, 2 minutes and 5
		// seconds, which prints as "62:05".
		System.TimeSpan playTime = new System.TimeSpan(0,0,time);
		string formatString;

		if (playTime.Minutes < 100)
		{
			formatString = "{0:00}:{1:00}";
		}
		else
		{
			formatString = "{0}:{1:00}";
		}

		timeLabel.text = string.Format(formatString, playTime.Hours * 60 + playTime.Minutes, playTime.Seconds);
	}

	private void SetColor(Color color)
	{
		// Tints every label and sprite under infoContainer. The icon and title are set on their
		// own below.
		foreach (UILabel uiLabel in infoContainer.GetComponentsInChildren<UILabel>())
		{
			uiLabel.color = color;
		}
		
		foreach (UISprite sprite in infoContainer.GetComponentsInChildren<UISprite>())
		{
			sprite.color = color;
		}
		
		iconTexture.color = color;
		titleLabel.color = color;
	}
	#endregion
}
