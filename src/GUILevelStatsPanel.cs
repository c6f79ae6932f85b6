using UnityEngine;
using System;

/// <summary>
/// This class controls GUI element displaying level statistics.
/// It displays level playtime and level stars number.
/// </summary>
public class GUILevelStatsPanel : MonoBehaviour {
    
    /// <summary>
    /// First star. It appears form 2 to 3.
    /// </summary>
    public UIFilledSprite
        star1;

    /// <summary>
    /// Second star. It appears form 1 to 2.
    /// </summary>
    public UIFilledSprite
        star2;

    /// <summary>
    /// Third star. It appears form 0 to 1.
    /// </summary>
    public UIFilledSprite
        star3;

    /// <summary>
    /// Level timer label.
    /// </summary>
    public UILabel
        timerLabel;
    
    /// <summary>
    /// This flag indicates whether to use easing animation for stars appearence.
    /// </summary>
    public bool
        useEasingAnimationForStars = true;
    
    private float
        starsNumberTarget = 3.0f;

    private float
        starsNumberCurrent = 3.0f;

    private void Update()
    {
        if (!useEasingAnimationForStars)
        {
            return;
        }
        
        // Each frame closes 10% of the remaining gap, so the pace depends on frame rate. For
        // example, from 3 toward 0 it reads 2.7 after one frame.
        starsNumberCurrent += (starsNumberTarget - starsNumberCurrent) * 0.1f;
        UpdateStarsState(starsNumberCurrent);
    }
    
    /// <summary>
    /// Sets the playtime in seconds. It will be formated in "MM:SS" format.
    /// </summary>
    /// <param name="playtime">Playtime in seconds.</param>
    public void SetPlaytime(float playtime)
    {
        // Fractions of a second are dropped, and hours are not shown. For example, 3725 seconds
        // displays as 02:05.
        TimeSpan playTime = new TimeSpan(0, 0, 0, Mathf.FloorToInt(playtime));
        timerLabel.text = string.Format("{0:00}:{1:00}", playTime.Minutes, playTime.Seconds);
    }
    
    /// <summary>
    /// Sets the stars number. This value ranges from 0 to 3.
    /// </summary>
    /// <param name="starsNumber">Stars number. Range: 0 - 3.</param>
    public void SetStarsProgress(float starsNumber)
    {
        if (!useEasingAnimationForStars)
        {
            UpdateStarsState(starsNumber);
        }
        else
        {
            // Only the target changes here; Update eases the stars toward it.
            starsNumberTarget = starsNumber;
        }
    }

    private void UpdateStarsState(float starsProgress)
    {
        // Stars fill in the order star3, star2, star1. For example, progress 1.5 gives star3 full,
        // star2 half and star1 empty.
        star1.fillAmount = ClampPercentage(starsProgress - 2.0f);
        star2.fillAmount = ClampPercentage(starsProgress - 1.0f);
        star3.fillAmount = ClampPercentage(starsProgress);
    }

    private float ClampPercentage(float percent)
    {
        if (percent > 1.0f)
        {
            percent = 1.0f;
        }

        if (percent < 0.0f)
        {
            percent = 0.0f;
        }

        return percent;
    }
}
