using UnityEngine;
using System.Collections;

/// <summary>
/// This class manages the complesion animation GUI element.
/// This GUI element's appearance is a result of completing level.
/// </summary>
public class GUILevelCompletionAnimationPanel : MonoBehaviour {

    /// <summary>
    /// Move animation elements. For more details see iMove script.
    /// </summary>
    public iMove[]
        animationElements;
    
    /// <summary>
    /// Splash sprite. Usually a black rectangle.
    /// </summary>
    public UITiledSprite
        splashSprite;
    
    /// <summary>
    /// Rulers image paths. This is a paths helper that is used to determine corresponding
    /// filenamed for different resolutions.
    /// </summary>
    public GUIImagesPaths
        rulersPath;
    
    /// <summary>
    /// Pencils image paths. This is a paths helper that is used to determine
    /// corresponding filenamed for different resolutions.
    /// </summary>
    public GUIImagesPaths
        pencilsPath;
    
    /// <summary>
    /// Pencil textures. Just a group of references on UITexture elements.
    /// </summary>
    public UITexture[]
        pencils;

    /// <summary>
    /// Rulers textures. Just a group of references on UITexture elements.
    /// </summary>
    public UITexture[]
        rulers;

    /// <summary>
    /// Splash screen fade out duration (in seconds).
    /// </summary>
    public float
        splashScreenDurationInSeconds = 0.5f;

    /// <summary>
    /// Duration of pencil and ruler animation (in seconds).
    /// </summary>
    public float
        peniclAndRulerAnimationDurationInSeconds = 3.0f;
    
    /// <summary>
    /// Sets pencil and ruler images.
    /// </summary>
    /// <param name="rulerFilename">Ruler filename.</param>
    /// <param name="pencilFilename">Pencil filename.</param>
    public void SetRulerAndPecnilImages(string rulerFilename, string pencilFilename)
    {
        foreach (var pencil in pencils)
        {
            // Every pencil gets the same image, and every ruler gets the same ruler image.
            pencil.mainTexture = ResourcesImagesLoader.GetTextureForImage(pencilFilename, pencilsPath);
        }
        foreach (var ruller in rulers)
        {
            ruller.mainTexture = ResourcesImagesLoader.GetTextureForImage (rulerFilename, rulersPath);
        }
    }

    /// <summary>
    /// Shows this element and it's parts with animation.
    /// Should be called explicitly, otherwise nothing will be shown.
    /// </summary>
    public void Show()
    {
        // Activated first, because coroutines cannot start on an inactive object.
        NGUITools.SetActive(this.gameObject, true);
        
        // With the defaults this is 0.5 + 3.0 = 3.5 seconds. Hide follows 0.5 seconds later, at
        // 4.0.
        var animationDuration = this.splashScreenDurationInSeconds + this.peniclAndRulerAnimationDurationInSeconds;

        ShowSplashScreen();
        // An earlier show's pending steps and hide are dropped, so this show runs its full time.
        StopAllCoroutines();
        // Pencils and rulers start moving when the splash fade ends.
        StartCoroutine(ShowPencilAndRulerAnimationWithDelay(splashScreenDurationInSeconds));
        StartCoroutine(HideWithDelay(animationDuration + 0.5f));
    }
    
    /// <summary>
    /// Hide this element and it's parts.
    /// </summary>
    public void Hide()
    {
        // Animation elements are reset only if the panel was active.
        if (NGUITools.GetActive(this.gameObject))
        {
            // reset animation elements
            foreach (var animationElement in animationElements)
            {
                animationElement.Reset();
            }
        }
        
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// This coroutine just hides this element after incoming delay passes.
    /// </summary>
    /// <param name="delay">
    /// Delay in seconds.
    /// </param>
    private IEnumerator HideWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Deactivating the object also stops any of this panel's coroutines still waiting.
        Hide();
    }

    /// <summary>
    /// This method starts animation for splash screen fade out.
    /// </summary>
    private float ShowSplashScreen()
    {
        var time = this.splashScreenDurationInSeconds;
        // Alpha is forced to 1 so each Show fades from fully opaque.
        splashSprite.alpha = 1.0f;
        TweenAlpha.Begin(splashSprite.gameObject, time, 0.0f);

        return time;
    }

    /// <summary>
    /// This coroutine starts pencils and rulers animation with incoming dalay.
    /// </summary>
    /// <param name="delay">
    /// Delay in seconds.
    /// </param>
    private IEnumerator ShowPencilAndRulerAnimationWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        foreach (var animationElement in animationElements)
        {
            animationElement.StartMove();
        }
    }
}
