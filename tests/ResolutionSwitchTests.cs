/*
 * Checks that the resolution switch on a UI root picks SD, HD or SHD atlases, fonts, backgrounds
 * and image paths from the screen size. It also checks that the switch sets the root's manual
 * height and fits the background to the screen, moving and scaling the objects tied to it. Open
 * sets the screen size before building, registers the three replacements for the atlas and font,
 * and wires the switch's settings; an optional callback can change them before the first step.
 * Later tests change Screen.width and Screen.height and step again to see which choices are remade
 * on a screen change. The last test covers the Android back key listener kept across scene loads.
 */
using System;
using UnityEngine;
using Xunit;

public class ResolutionSwitchTests : GameTest
{
	private UIRoot root;
	private GUIResolutionSwitchController resolutionSwitch;
	private UIAtlas atlas;
	private UIFont font;
	private UITexture background;
	private GameObject moved, resized;
	private UIPanel clipped;

	// A scene's UI root on a screen of that size: a replaceable atlas and font, a background
	// (1024x768, a texture per resolution: SD tutorial, HD houses, SHD machines) with an object
	// moved and two resized with it, and the "card" image.
	private void Open(int width, int height, Action<GUIResolutionSwitchController> configure = null)
	{
		// The screen size is set before building so the switch sees it on its first run.
		Screen.width = width;
		Screen.height = height;
		atlas = Replaceable<UIAtlas>("Atlas");
		font = Replaceable<UIFont>("Font");
		Host.Build(() => {
			root = Ui.Root();
			resolutionSwitch = root.GetComponent<GUIResolutionSwitchController>();
			background = Ui.Add<UITexture>(root.gameObject, "Background");
			// The background's scale is its size in UI units.
			background.transform.localScale = new Vector3(1024, 768, 1);
			moved = Ui.Child(root.gameObject, "Moved");
			moved.transform.localPosition = new Vector3(100, -200, 10);
			resized = Ui.Child(root.gameObject, "Resized");
			clipped = Ui.Add<UIPanel>(root.gameObject, "Clipped");
			// The clip range is x, y, width, height; the fit test expects x kept while width and
			// height scale.
			clipped.clipRange = new Vector4(10, 20, 500, 400);
			resolutionSwitch.atlases = new[] { new AtlasSettings { referenceAtlas = atlas, SDAtlasPath = "Atlas/SD", HDAtlasPath = "Atlas/HD", SHDAtlasPath = "Atlas/SHD" } };
			resolutionSwitch.fonts = new[] { new FontSettings { referenceFont = font, SDFontPath = "Font/SD", HDFontPath = "Font/HD", SHDFontPath = "Font/SHD" } };
			resolutionSwitch.backgrounds = new[] { new BackgroundSettings { background = background.gameObject, SDTexturePath = "Images/background_tutorial", HDTexturePath = "Images/background_houses", SHDTexturePath = "Images/background_machines" } };
			resolutionSwitch.images = new[] { new ImageSettings { title = "card", SDPath = "Images/card_tutorial", HDPath = "Images/card_houses", SHDPath = "Images/card_machines" } };
			resolutionSwitch.repositionWithBackground = new[] { moved };
			resolutionSwitch.resizeWithBackground = new[] { resized, clipped.gameObject };
			// The callback runs inside the build after the defaults are wired, so it can override
			// alignment, cutoffs or sizes before the switch first acts.
			if (configure != null)
			{
				configure(resolutionSwitch);
			}
		});
		Host.Step();
	}

	// The reference asset and its SD, HD and SHD replacements, registered at "<name>/<resolution>".
	private static T Replaceable<T>(string name) where T : Component
	{
		foreach (string resolution in new[] { "SD", "HD", "SHD" })
		{
			// Replacements are found by resource path, and their names, such as Atlas HD, are what
			// AssertResolution compares.
			Host.RegisterResource(name + "/" + resolution, Host.NewPrefab(name + " " + resolution).AddComponent<T>());
		}
		// The returned reference asset is not itself registered; its replacement field is what the
		// switch sets.
		return Host.NewPrefab(name).AddComponent<T>();
	}

	private void AssertResolution(string resolution, string pack)
	{
		Assert.Equal("Atlas " + resolution, atlas.replacement.name);
		Assert.Equal("Font " + resolution, font.replacement.name);
		Assert.Equal("background_" + pack, background.mainTexture.name);
	}

	[Fact]
	public void SceneGetsHDAssetsAndPathsAndALaterScreenChangeRepicksTheBackground()
	{
		Open(1024, 768, s => s.backgrounds[0].align = BackgroundAlign.Bottom);
		// 1024x768 falls in HD and, being 4:3, gets a manual height of 768.
		AssertResolution("HD", "houses");
		Assert.Equal(768, root.manualHeight);
		// A bottom-aligned background is fitted anew on each change, not shifted again.
		Screen.width = 1136;
		Screen.height = 640;
		Host.Step();
		// At 1136x640 the fitted height of 1022 overflows the 768 screen by 254, and bottom
		// alignment raises the background by half of that, 127.
		Assert.Equal(127, background.transform.localPosition.y);
		Screen.width = 1024;
		Screen.height = 768;
		Host.Step();
		Assert.Equal(new Vector3(1024, 768, 1), background.transform.localScale);
		// Back at 1024x768 the background is refitted from scratch to y 0, not shifted by a
		// further 127.
		Assert.Equal(0, background.transform.localPosition.y);
		Assert.Equal("Images/card_houses", resolutionSwitch.GetImagePath("card"));
		// Image titles are matched case-sensitively, so Card finds nothing.
		Assert.Null(resolutionSwitch.GetImagePath("Card"));
		// Off Android, no back key listener exists.
		Assert.Null(GameObject.Find("AndroidExitListener"));

		Screen.width = 2048;
		Screen.height = 1536;
		Host.Step();
		Assert.Equal("background_machines", background.mainTexture.name);
		// The SHD screen change repicks the background and image path, but the atlas is not
		// switched here and stays HD.
		Assert.Equal("Atlas HD", atlas.replacement.name);
		Assert.Equal("Images/card_machines", resolutionSwitch.GetImagePath("card"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The cases sit near the default cutoffs: 800x479 is SD while 640x480 is HD, and 1535x1200 is
	/// still HD. Of these sizes, only the 4:3 ones, 640x480 and 2048x1536, get a height of 768.
	/// </summary>
	[Theory]
	[InlineData(480, 320, "SD", "tutorial", 720)]
	[InlineData(800, 479, "SD", "tutorial", 720)]
	[InlineData(640, 480, "HD", "houses", 768)]
	[InlineData(1136, 640, "HD", "houses", 720)]
	[InlineData(1535, 1200, "HD", "houses", 720)]
	[InlineData(2048, 1536, "SHD", "machines", 768)]
	public void DefaultCutoffsPickTheResolutionAndOnlyA4To3ScreenGets768High(int width, int height, string resolution, string pack, int manualHeight)
	{
		Open(width, height);
		AssertResolution(resolution, pack);
		Assert.Equal("Images/card_" + pack, resolutionSwitch.GetImagePath("card"));
		Assert.Equal(manualHeight, root.manualHeight);
	}

	[Fact]
	public void CustomCutoffsPickTheResolutionOnStartAndOnAScreenChange()
	{
		Open(1024, 768, s => {
			// Custom cutoffs put HD above 1024x768, so that screen falls to SD, and 1280x960 then
			// reaches SHD.
			s.useCustomResolutionCutoffs = true;
			s.HDResolutionCutOff = new ScreenSize(1200, 900);
			s.SHDResolutionCutOff = new ScreenSize(1280, 960);
		});
		AssertResolution("SD", "tutorial");
		Assert.Equal("Images/card_tutorial", resolutionSwitch.GetImagePath("card"));
		Screen.width = 1280;
		Screen.height = 960;
		Host.Step();
		Assert.Equal("background_machines", background.mainTexture.name);
	}

	// Height fit first (800x600 -> 1024x768); too narrow on 1136x640 (768 UI units high, 1363.2
	// wide), so width fit (x1.33125 -> 1363x1022), raised by half the overflow when bottom aligned.
	[Theory]
	[InlineData(1024, 768, 800, 600, BackgroundAlign.Bottom, 1024, 768, 0, 1.28f, 128, -256)]
	[InlineData(1136, 640, 1024, 768, BackgroundAlign.Center, 1363, 1022, 0, 1.33125f, 133, -266)]
	[InlineData(1136, 640, 1024, 768, BackgroundAlign.Bottom, 1363, 1022, 127, 1.33125f, 133, -266)]
	public void BackgroundFitsTheScreenAndMovesAndScalesItsObjects(int width, int height, int backgroundWidth, int backgroundHeight, BackgroundAlign align,
		int fitWidth, int fitHeight, int y, float factor, int movedX, int movedY)
	{
		Open(width, height, s => {
			root.manualHeight = 768;
			background.transform.localScale = new Vector3(backgroundWidth, backgroundHeight, 1);
			s.backgrounds[0].align = align;
		});
		Assert.Equal(new Vector3(fitWidth, fitHeight, 1), background.transform.localScale);
		Assert.Equal(y, background.transform.localPosition.y);
		Assert.Equal(new Vector3(movedX, movedY, 13), moved.transform.localPosition);
		// Resized objects scale by the factor of fitted over original width: 1024 / 800 = 1.28 and
		// 1363.2 / 1024 = 1.33125. Moved positions scale by the same factor and are rounded, so
		// 100 becomes 128 or 133 and z 10 becomes 13.
		Assert.Equal(factor, resized.transform.localScale.x, 0.001);
		// The clipped panel keeps a scale of one; its clip range is scaled instead, 500 and 400 by
		// the factor, with x unchanged.
		Assert.Equal(Vector3.one, clipped.transform.localScale);
		Assert.Equal(10, clipped.clipRange.x);
		Assert.Equal(500 * factor, clipped.clipRange.z, 0.01);
		Assert.Equal(400 * factor, clipped.clipRange.w, 0.01);
	}

	[Fact]
	public void OnAndroidTheBackKeyListenerIsKeptAcrossScenesAndOpensTheQuitPopupUnderTheCurrentRoot()
	{
		Host.Platform = RuntimePlatform.Android;
		// The quit popup is registered at the path the back key support loads it from.
		Host.RegisterResource(AndroidBackButtonSupport.gameQuitPopupPath, Ui.Popup<GameQuitPopup>("LABEL_QUIT").gameObject);
		Host.Build(() => Ui.Root());
		GameObject listener = GameObject.Find("AndroidExitListener");
		Assert.NotNull(listener.GetComponent<AndroidBackButtonSupport>());

		UIRoot menuRoot = null;
		Host.RegisterScene("MainMenu", () => menuRoot = Ui.Root());
		Application.LoadLevel("MainMenu");
		Host.Step();
		// The same listener object survives the scene load.
		Assert.Same(listener, GameObject.Find("AndroidExitListener"));
		Assert.Null(menuRoot.GetComponentInChildren<GameQuitPopup>());
		Input.PressKey(KeyCode.Escape);
		Host.Step();
		// Escape opens the quit popup under the anchor of the newly loaded root, not the first
		// one.
		Assert.Same(menuRoot.GetComponentInChildren<UIAnchor>().transform, menuRoot.GetComponentInChildren<GameQuitPopup>().transform.parent);
		Assert.Empty(Host.Errors);
	}
}
