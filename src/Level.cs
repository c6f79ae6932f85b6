using UnityEngine;

/// <summary>
/// Started also gives the level's layer count.
/// </summary>
public delegate void LevelCompletedEvent(Level level);
public delegate void LevelStartedEvent(Level level, int numberOfLayers);

public class Level : MonoBehaviour
{
}
