/// <summary>
/// Delegate for Level's loaded event, raised in Start after it has tried to load its image.
/// </summary>
public delegate void LevelLoaded(Level level);
