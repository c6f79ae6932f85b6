/*
 * Builds single UI components under a fresh UI root and checks each on its own: fades and their
 * events, sounds recorded from the host's log, image choice by resolution, the generic event
 * handler handed over and back, rotation and sizing. Part sets fields inside Host.Build before the
 * component wakes, then steps once. Sounds reads what played back from the log lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallPartsTests : GameTest
{
	// The part on an object under a scene's UI root (1024x768: HD, 768 high), started.
	private static T Part<T>(Action<T> setup = null) where T : Component
	{
		T part = null;
		Host.Build(() => {
			part = Ui.Add<T>(Ui.Root().gameObject, typeof(T).Name);
			if (setup != null)
			{
				setup(part);
			}
		});
		Host.Step();
		return part;
	}

	private static string[] Sounds()
	{
		// The prefix "Log: Playing sound: " is 20 characters long, so Substring(20) leaves just
		// the clip name.
		return Host.Logs.Where(l => l.StartsWith("Log: Playing sound: ")).Select(l => l.Substring(20)).ToArray();
	}

	private static AudioClip Clip(string name)
	{
		return Resources.Load("Music/" + name, typeof(AudioClip)) as AudioClip;
	}

	[Fact]
	public void BlackScreenFadesInAndOutAndTellsWhenDone()
	{
		GUIBlackScreen screen = Part<GUIBlackScreen>(s => s.background = Ui.Add<UITexture>(s.gameObject, "Background"));
		string events = "";
		screen.eventShown += s => events += "shown ";
		screen.eventHidden += s => events += "hidden";
		// Show returns the fade time, 0.5 seconds; halfway through, the alpha is near 0.5 and no
		// event has fired yet.
		Assert.Equal(0.5f, screen.Show());
		Assert.Equal(0f, screen.background.alpha);
		Run(0.25f);
		Assert.InRange(screen.background.alpha, 0.4f, 0.6f);
		Assert.Equal("", events);
		Run(0.3f);
		Assert.Equal(1f, screen.background.alpha);
		Assert.Equal("shown ", events);
		screen.Hide();
		// The fade out also takes about half a second: 0.4 seconds in it has not finished, 0.55
		// seconds in it has.
		Run(0.4f);
		Assert.Equal("shown ", events);
		Run(0.15f);
		Assert.Equal(0f, screen.background.alpha);
		Assert.Equal("shown hidden", events);
	}

	[Fact]
	public void BuySolutionsButtonStaysWhileSolutionsAreEnabled()
	{
		Assert.True(BuildSettings.Instance.AreSolutionsEnabled());
		Assert.True(Part<GUIBuySolutionsButton>().gameObject.activeSelf);
	}

	// Pressed, released, clicked, hovered over, hovered out: the sound plays on its trigger only.
	[Theory]
	[InlineData(UIButtonSound.Trigger.OnPress, 0)]
	[InlineData(UIButtonSound.Trigger.OnRelease, 1)]
	[InlineData(UIButtonSound.Trigger.OnClick, 2)]
	[InlineData(UIButtonSound.Trigger.OnMouseOver, 3)]
	[InlineData(UIButtonSound.Trigger.OnMouseOut, 4)]
	public void ButtonSoundPlaysOnItsTrigger(UIButtonSound.Trigger trigger, int step)
	{
		BPButtonSound sound = Part<BPButtonSound>(s => { s.audioClip = Clip("menu"); s.trigger = trigger; });
		// Messages and arguments pair up as press, release, click, hover over, hover out. Step is
		// the index of the one that should play, so the count stays 0 before it and 1 after, since
		// no other message plays a second time.
		string[] messages = { "OnPress", "OnPress", "OnClick", "OnHover", "OnHover" };
		object[] args = { true, false, null, true, false };
		for (int i = 0; i < messages.Length; i++)
		{
			sound.SendMessage(messages[i], args[i]);
			Assert.Equal(i < step ? 0 : 1, Sounds().Length);
		}
		Assert.Equal("menu", Sounds()[0]);
	}

	[Fact]
	public void ButtonSoundIsSilentWhenDisabledOrWithSoundOff()
	{
		BPButtonSound sound = Part<BPButtonSound>(s => s.audioClip = Clip("menu"));
		sound.enabled = false;
		UICamera.Click(sound.gameObject);
		sound.enabled = true;
		BPAudioManager.Instance.DisableSound();
		UICamera.Click(sound.gameObject);
		Assert.Empty(Sounds());
	}

	[Fact]
	public void RulerSoundCyclesItsClips()
	{
		GUIRulerPlaySound ruler = Part<GUIRulerPlaySound>(r => r.rulerMoveSounds = new[] { Clip("houses"), Clip("machines"), Clip("tutorial") });
		for (int i = 0; i < 4; i++)
		{
			// Four calls over three clips wrap back to the first.
			ruler.PlaySound();
		}
		Assert.Equal(new[] { "houses", "machines", "tutorial", "houses" }, Sounds());
	}

	// Paths per resolution: SD background_, HD card_, SHD icon_; a missing image keeps the texture.
	[Theory]
	[InlineData("houses", "card_houses")]
	[InlineData("none", "preset")]
	public void TrophyCurtainLoadsItsImageForTheResolution(string file, string shown)
	{
		GUITrophyCurtain curtain = Part<GUITrophyCurtain>(c => {
			c.gameObject.AddComponent<UITexture>().mainTexture = new Texture2D(1, 1) { name = "preset" };
			c.path = new GUIImagesPaths { SDPath = "Images/background_", HDPath = "Images/card_", SHDPath = "Images/icon_" };
			c.textureFilename = file;
		});
		// The root is HD, so the HD path plus the file name is loaded; for a file with no image,
		// the preset texture remains.
		Assert.Equal(shown, curtain.GetComponent<UITexture>().mainTexture.name);
	}

	[Fact]
	public void PopupBackgroundTakesTheGenericEventHandlerAndHandsItBack()
	{
		GameObject pages = new GameObject("Pages");
		UICamera.genericEventHandler = pages;
		// Enabling the background takes the generic event handler, and disabling or destroying it
		// puts the earlier one back.
		GlobalPopupBackground popupBackground = Part<GlobalPopupBackground>();
		Assert.Same(popupBackground.gameObject, UICamera.genericEventHandler);
		popupBackground.gameObject.SetActive(false);
		Assert.Same(pages, UICamera.genericEventHandler);
		popupBackground.gameObject.SetActive(true);
		Assert.Same(popupBackground.gameObject, UICamera.genericEventHandler);
		UnityEngine.Object.Destroy(popupBackground.gameObject);
		Host.Step();
		Assert.Same(pages, UICamera.genericEventHandler);
	}

	[Fact]
	public void RotationScriptTurnsTwoDegreesBackAboutZEachFrame()
	{
		RotationScript rotation = Part<RotationScript>();
		Host.Step();
		Host.Step();
		Vector3 angles = rotation.transform.localEulerAngles;
		// 354 is -6 degrees wrapped into 0 to 360, three turns of 2 degrees.
		Assert.Equal(354f, angles.z, 2);
		Assert.Equal(0f, angles.x + angles.y, 2);
	}

	[Theory]
	[InlineData(false, 300)]
	[InlineData(true, 1152)]
	public void HeightIsSetToTheRootsHeight(bool proportionally, float width)
	{
		SetHeightToUIRootHeight part = Part<SetHeightToUIRootHeight>(p => {
			p.resizeProportionaly = proportionally;
			p.transform.localScale = new Vector3(300, 200, 1);
		});
		// The root is 768 high. Proportionally, the width scales with it: 300 × 768 / 200 = 1152;
		// otherwise it stays 300.
		Assert.Equal(new Vector3(width, 768, 1), part.transform.localScale);
	}

	[Fact]
	public void PixelPerfectOnStartSizesATextureWidgetToItsTexture()
	{
		UITexture texture = Part<UITexture>(t => {
			t.mainTexture = new Texture2D(64, 32);
			t.gameObject.AddComponent<MakePixelPerfectOnStart>();
		});
		// Start sets the scale to the texture's 64 by 32 pixels.
		Assert.Equal(new Vector3(64, 32, 1), texture.transform.localScale);
	}
}
