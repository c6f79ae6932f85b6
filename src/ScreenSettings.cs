using UnityEngine;


/// <summary>
/// Screen settings.
/// </summary>
public class ScreenSettings
{
	private ScreenSize HDResolutionCutoff;
	private ScreenSize SHDResolutionCutoff;
	
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ScreenSettings"/> class.
	/// </summary>
	public ScreenSettings()
	{
		// The SHD cutoff of 1536x1000 is larger in both dimensions than the HD cutoff of 640x480.
		HDResolutionCutoff = new ScreenSize(640, 480); 
		SHDResolutionCutoff = new ScreenSize(1536, 1000);
	}
	
	
	/// <summary>
	/// Gets the HD resolution cut off.
	/// </summary>
	/// <returns>The HD resolution cut off.</returns>
	public ScreenSize GetHDResolutionCutoff()
	{
		// A new ScreenSize is built on every call from the stored width and height, so callers
		// never receive the stored object itself.
		return new ScreenSize(HDResolutionCutoff.width, HDResolutionCutoff.height);
	}
	
	
	public ScreenSize GetSHDResolutionCutoff()
	{
		return new ScreenSize(SHDResolutionCutoff.width, SHDResolutionCutoff.height);
	}

	
	#region Public members
	
	private static ScreenSettings instance;
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static ScreenSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ScreenSettings();
			}
			return instance;
		}
	}
	
	#endregion
}
