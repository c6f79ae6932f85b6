using UnityEngine;

/// <summary>
/// The trophies screen relies on this signature to refresh navigation.
/// </summary>
public delegate void GUIPagesContainerEventPageChanged(int pageIndex);
