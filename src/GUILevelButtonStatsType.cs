/*
 * Which statistic a level button shows: stars, play time or score.
 */
using UnityEngine;

public enum GUILevelButtonStatsType 
{
	Stars,
	PlayTime,
	Score
}
