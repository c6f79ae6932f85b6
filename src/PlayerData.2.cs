using UnityEngine;

/// <summary>
/// Raised when an image starts completing by itself.
/// </summary>
public delegate void ImageAutoCompletionBegan();
