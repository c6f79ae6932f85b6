/*
 * Displays an unlocked trophy. Show runs the base show, loads the icon, spotlight and curtain
 * textures, fades in the icon, background and spotlight, and sets the localized title and
 * description. Hide fades those three out before passing to the base hide with a fixed extra
 * delay. The background's alpha is captured in Awake so that each show fades back to it.
 */
using UnityEngine;

public class GUITrophyUnlockedPanel : GUIGameScreenPanel {
	
	public GUILevelPackCompletePanelContinueButton continueButton = null;

	public GUIGameScreenPanelElement trophyInfoPanel = null;
	
	public GUIGameScreenPanelElement curtainLeft = null;
	public GUIGameScreenPanelElement curtainRight = null;
	public GUIGameScreenPanelElement headerLabel = null;

	public GUIImagesPaths trophiesIconsPaths;
	
	public UITexture trophyIcon = null;
	
	public UITexture spotlight = null;
	
	public UITiledSprite backgroundSprite = null;
	
	public string spotlightTextureName = "trophies_light_spot";
	public string curtainLeftTextureName = "background_trophy_room_c_l";
	public string curtainRightTextureName = "background_trophy_room_c_r";
	
	public UILabel trophyTitle = null;
	
	public UILabel trophyDescription = null;
	
	private float initialBackgroundAlpha = 1;
	
	void Awake () 
	{
		// Reads the editor-set alpha before any show changes it. Unlike in Show and Hide,
		// backgroundSprite is not null-checked here.
		initialBackgroundAlpha = backgroundSprite.alpha;
	}

	public void Show (int trophyID) 
	{
		base.Show ();

		TweenAlpha tweenAlphaComponent;
		// Every use of trophy below checks it for null, so without a trophy the panel still shows,
		// with no icon or texts.
		TrophyData trophy = GameDataManager.Instance.GetTrophyWithID(trophyID, true);

		if (trophy != null && trophyIcon != null) 
		{
			trophyIcon.alpha = 0;
			trophyIcon.mainTexture = ResourcesImagesLoader.GetTextureForImage(trophy.GetImage(), trophiesIconsPaths);
			// Removing the old TweenAlpha before Begin makes the fade start from the alpha set
			// here instead of continuing an earlier tween.
			Radical.RemoveComponent(trophyIcon.gameObject, typeof(TweenAlpha));
			tweenAlphaComponent = TweenAlpha.Begin(trophyIcon.gameObject, 1, 1);
			// The icon fades in over 1 s after a 2 s delay, so it appears only after the
			// background and spotlight, which start at once, have finished.
			tweenAlphaComponent.delay = 2;
		}

		if (backgroundSprite != null) 
		{
			Radical.RemoveComponent(backgroundSprite.gameObject, typeof(TweenAlpha));
			backgroundSprite.alpha = 0;
			// Fades back to the alpha captured in Awake rather than to 1.
			tweenAlphaComponent = TweenAlpha.Begin(backgroundSprite.gameObject, 1, initialBackgroundAlpha);
		}
		
		if (spotlight != null) 
		{
			spotlight.mainTexture = ResourcesImagesLoader.GetTextureForImage(spotlightTextureName, trophiesIconsPaths);
			Radical.RemoveComponent(spotlight.gameObject, typeof(TweenAlpha));
			spotlight.alpha = 0;
			tweenAlphaComponent = TweenAlpha.Begin(spotlight.gameObject, 1, 1);
		}
		
		if (curtainLeft != null) 
		{
			curtainLeft.GetComponent<UITexture>().mainTexture = ResourcesImagesLoader.GetTextureForImage(curtainLeftTextureName, trophiesIconsPaths);
		}
		
		if (curtainRight != null) 
		{
			curtainRight.GetComponent<UITexture>().mainTexture = ResourcesImagesLoader.GetTextureForImage(curtainRightTextureName, trophiesIconsPaths);
		}
		
		if (trophyTitle != null && trophy != null) 
		{
			trophyTitle.text = LocalizationManager.Instance.Get(trophy.GetTitle(), LocalizationPages.Trophies);
		}

		if (trophyDescription != null && trophy != null) 
		{
			BPLocalize bplocalize = trophyDescription.GetComponent<BPLocalize>();
			if (bplocalize != null) 
			{
				bplocalize.wordKey = trophy.GetDescription();
				bplocalize.Localize(LocalizationManager.Instance);
			}
		}

		LocalizationManager.Instance.LocalizeGameObject(this.gameObject);
	}
	
	public override void Hide(bool instantly = false, float additionalDelay = 0) 
	{
		TweenAlpha tweenAlphaComponent;

		if (trophyIcon != null)
		{
			Radical.RemoveComponent(trophyIcon.gameObject, typeof(TweenAlpha));
			tweenAlphaComponent = TweenAlpha.Begin(trophyIcon.gameObject, 1, 0);
		}
	
		if (backgroundSprite != null) 
		{
			Radical.RemoveComponent(backgroundSprite.gameObject, typeof(TweenAlpha));
			tweenAlphaComponent = TweenAlpha.Begin(backgroundSprite.gameObject, 1, 0);
			// The icon and spotlight fade out over 1 s at once. The background starts after 0.75
			// s, so all fades end by 1.75 s.
			tweenAlphaComponent.delay = 0.75f;
		}

		if (spotlight != null) 
		{
			Radical.RemoveComponent(spotlight.gameObject, typeof(TweenAlpha));
			tweenAlphaComponent = TweenAlpha.Begin(spotlight.gameObject, 1, 0);
		}
		
		// The caller's value is overwritten, so the base hide always gets a 2 s extra delay, which
		// outlasts those fades.
		additionalDelay = 2;

		base.Hide(instantly, additionalDelay);
	}
	
	protected override void FillElementsList()
	{
		base.FillElementsList();
		
		if (continueButton != null) AddElementToList(continueButton);
		if (trophyInfoPanel != null) AddElementToList(trophyInfoPanel);
		if (curtainLeft != null) AddElementToList(curtainLeft);
		if (curtainRight != null) AddElementToList(curtainRight);
		if (headerLabel != null) AddElementToList(headerLabel);
	}
}
