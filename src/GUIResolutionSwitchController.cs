using UnityEngine;

/// <summary>
/// This class contains all data for background texture switching.
/// </summary>
[System.Serializable]
public class BackgroundSettings
{
    /// <summary>
    /// Background object.
    /// </summary>
    public GameObject
        background;
    
    /// <summary>
    /// Align type.
    /// </summary>
    public BackgroundAlign
        align;
    
    /// <summary>
    /// Texture path for SD resolution.
    /// </summary>
    public string
        SDTexturePath;
    
    /// <summary>
    /// Texture path for HD resolution.
    /// </summary>
    public string
        HDTexturePath;
    
    /// <summary>
    /// Texture path for HD resolution only for iPhone 5
    /// </summary>
    public string
        HDiphone5TexturePath;
    
    /// <summary>
    /// Texture path for HD resolution only for iPad
    /// </summary>
    public string
        HDipadTexturePath;
    
    /// <summary>
    /// Texture path for SHD resolution.
    /// </summary>
    public string
        SHDTexturePath;
}

/// <summary>
/// This class contains all data for image textures switching.
/// </summary>
[System.Serializable]
public class ImageSettings
{
    /// <summary>
    /// Image title.
    /// </summary>
    public string
        title;

    /// <summary>
    /// Image optional replacement button. Fits enable/disable variant of buttons
    /// </summary>
    public UITexture
        optionalTexture;

    /// <summary>
    /// Image texture path for SD resolution.
    /// </summary>
    public string
        SDPath;
    
    /// <summary>
    /// Image texture path for HD resolution.
    /// </summary>
    public string
        HDPath;
    
    /// <summary>
    /// Image texture path for SHD resolution.
    /// </summary>
    public string
        SHDPath;
}

/// <summary>
/// This class does all of the GUI resolution switching magic. It is used on
/// the Main menu scene, all levels and on all scenes for becked up levels.
/// The class uses atlases, fonts and textures collections. On every scene
/// you can configure sets of needed resources - all collections can contain a
/// few elements. Class decide what resources to load based on screen
/// resolution. Then it places them on every resource
/// user (which it finds on scene). There are three types of resolution -
/// SD (the smaller one), HD (medium) and SHD (the biggest one).
/// For tablet and low-end devices instead of HD will be used SD.
/// For desktop platforms and mobile devices beginning with iphone5 -
/// SHD instead of HD.
/// </summary>
[RequireComponent(typeof(UIRoot))]
public class GUIResolutionSwitchController : MonoBehaviour {
    /// <summary>
    /// The GUI camera that is used for screen resolution checking.
    /// </summary>
    public Camera
        guiCamera;
    
    /// <summary>
    /// The disable in editor flag.
    /// </summary>
    public bool
        disableInEditor = true;

    /// <summary>
    /// Indicates whether to use the custom resolution cutoffs.
    /// </summary>
    public bool
        useCustomResolutionCutoffs;

    /// <summary>
    /// The HD resolution cut off.
    /// </summary>
    [SerializeField]
    public ScreenSize
        HDResolutionCutOff = ScreenSettings.Instance.GetHDResolutionCutoff();

    /// <summary>
    /// The DHD resolution cut off.
    /// </summary>
    [SerializeField]
    public ScreenSize
        SHDResolutionCutOff = ScreenSettings.Instance.GetSHDResolutionCutoff();

    /// <summary>
    /// The atlases collection.
    /// </summary>
    [SerializeField]
    public AtlasSettings[]
        atlases;
    
    /// <summary>
    /// The fonts collection.
    /// </summary>
    [SerializeField]
    public FontSettings[]
        fonts;
    
    /// <summary>
    /// The backgrounds collection.
    /// </summary>
    [SerializeField]
    public BackgroundSettings[]
        backgrounds;
    
    /// <summary>
    /// The images collection.
    /// </summary>
    [SerializeField]
    public ImageSettings[]
        images;
    
    /// <summary>
    /// The objects that should be repositioned together with background.
    /// The ones that should be kept in place.
    /// </summary>
    public GameObject[]
        repositionWithBackground;
    
    /// <summary>
    /// The objects that should be resized together with background - scaled.
    /// The ones that should instead be kept a static size.
    /// </summary>
    public GameObject[]
        resizeWithBackground;

    private UIAtlas
        ReplacementAtlas;
    
    private UIFont
        ReplacementFont;

    /// <summary>
    /// Screen size from the last background switch; Update compares it against the camera each
    /// frame to detect a change.
    /// </summary>
    private Vector2
        screenSize;
    
    /// <summary>
    /// Prepare Atlases/Fonts/Textures replacement before GUI starts rendering.
    /// </summary>
    private void Awake()
    {
        // This runs before the editor check, so the Android back-button listener is set up even
        // when switching is disabled. An existing object with this name is reused and is expected
        // to carry AndroidBackButtonSupport; it is only pointed at this scene's UIRoot.
        if (Application.platform == RuntimePlatform.Android)
        {
            var screenUIRoot = gameObject.GetComponent<UIRoot>();
            var exitListenerObjectName = "AndroidExitListener";
            var exitListenerObject = GameObject.Find(exitListenerObjectName);

            if (exitListenerObject == null)
            {
                exitListenerObject = new GameObject(exitListenerObjectName);

                var backButtonSupport = exitListenerObject.AddComponent<AndroidBackButtonSupport>();
                backButtonSupport.SetNguiReference(screenUIRoot);
            }
            else
            {
                var backButtonSupport = exitListenerObject.GetComponent<AndroidBackButtonSupport>();
                backButtonSupport.SetNguiReference(screenUIRoot);
            }
        }

        // disable in editor
        if (disableInEditor && Application.isEditor)
        {
            // Atlases, fonts and GUI height are left untouched here. screenSize stays at zero, so
            // the first Update still sees a change and switches backgrounds.
            return;
        }

        // getting resolution
        ResolutionType resolution;
        // Atlases and fonts are swapped only in Awake, once per scene. Later screen changes in
        // Update only re-pick backgrounds. The screen size is stored before backgrounds are
        // switched so the first Update does not repeat the work.
        if (useCustomResolutionCutoffs)
        {
            resolution = ScreenHelper
                .GetResolutionTypeForCamera(guiCamera, false, HDResolutionCutOff, SHDResolutionCutOff);
        }
        else
        {
            resolution = ScreenHelper
                .GetResolutionTypeForCamera(guiCamera, true);
        }

        // process atlases
        LoadAtlases(resolution);

        // process font
        LoadFonts(resolution);

        // set screen size
        screenSize = new Vector2(guiCamera.GetScreenWidth(), guiCamera.GetScreenHeight());

        // Adjust the GUIRoot's height to scale properly with the resolution
        AdjustGUIHeight(resolution);

        // switch backgrounds
        SwitchBackgroundTextures(resolution);
    }
    
    /// <summary>
    /// As Screen.currentResolution is not supported on all platforms (example: Web),
    /// the best option here is to keep checking on every frame, although it would be
    /// more accurate to keep track of resolution changing events.
    /// </summary>
    private void Update()
    {
        // Exact pixel comparison, so any width or height change, such as a rotation, re-picks the
        // background textures. AdjustGUIHeight is not rerun.
        if (screenSize.x != guiCamera.GetScreenWidth() || screenSize.y != guiCamera.GetScreenHeight())
        {
            ResolutionType resolution;
            if (useCustomResolutionCutoffs)
            {
                resolution = ScreenHelper
                    .GetResolutionTypeForCamera(guiCamera, false, HDResolutionCutOff, SHDResolutionCutOff);
            }
            else
            {
                resolution = ScreenHelper
                    .GetResolutionTypeForCamera(guiCamera, true);
            }
            SwitchBackgroundTextures(resolution);

            // Stored after the switch so the next frame sees no difference.
            screenSize = new Vector2(guiCamera.GetScreenWidth(), guiCamera.GetScreenHeight());
        }
    }
    
    /// <summary>
    /// Adjust the manualHeight for the GUIRoot
    /// depending on the device's aspect ratio.
    /// </summary>
    private void AdjustGUIHeight(ResolutionType resolution)
    {
        // With scaleFactor at 1, a 4:3 screen always gets 768 UI units of height.
        var scaleFactor = 1.0f;
        var deviceResolution = new Rect(0, 0, guiCamera.pixelWidth, guiCamera.pixelHeight);

        // Android display metrics replace the camera's pixel size, the same way ResizeBackground
        // does.
        if (Application.platform == RuntimePlatform.Android)
        {
            deviceResolution.width = DisplayMetricsAndroid.WidthPixels;
            deviceResolution.height = DisplayMetricsAndroid.HeightPixels;
        }

        var uiRoot = gameObject.GetComponent<UIRoot>();
        var aspectRatioForResolution = ScreenAspectRatio.GetAspectRatioForResolution(deviceResolution);

        // iPad Retina = 4:3 (2048x1536)
        // iPad Non    = 4:3 (1024x768)
        // iPhone 5    = 1.71:1 (1136x640)
        // iPhone 4    = 1.5:1 (960x640)
        // Nexus 7     = 1.6:1 (1280x800)
        if (aspectRatioForResolution == 4.0f / 3.0f)
        {
            // Only an exact 4:3 ratio sets manualHeight. For example, 2048x1536 and 1024x768 both
            // get 768. Every other ratio keeps the UIRoot's configured height.
            uiRoot.manualHeight = Mathf.RoundToInt(768.0f * scaleFactor);
        }
    }

    /// <summary>
    /// This method will check and switch background images according to screen resolution.
    /// </summary>
    private void SwitchBackgroundTextures(ResolutionType resolution)
    {
        Texture2D resolutionTexture;
        string resolutionPath;
        // Any resolution other than SD and SHD uses the HD path. The iPhone 5 and iPad paths are
        // not read here.
        foreach (var background in backgrounds)
        {
            switch (resolution)
            {
            case ResolutionType.SD:
                resolutionPath = background.SDTexturePath;
                break;
            case ResolutionType.SHD:
                resolutionPath = background.SHDTexturePath;
                break;
            default:
                resolutionPath = background.HDTexturePath;
                break;
            }
            // Resources.Load returns null for a missing path. Each background object is expected
            // to carry a UITexture.
            resolutionTexture = LoadBackgroundTextureFromResources(resolutionPath);
            background.background
                .GetComponent<UITexture>().mainTexture = resolutionTexture;
            // Resizing runs after the texture is set. It also moves and rescales the linked object
            // lists by the same factor.
            ResizeBackground(background.background, background.align);
        }
    }

    private Texture2D LoadBackgroundTextureFromStreamingAssets(string path, ResolutionType resolution)
    {
        // streaming assets load
        var texture = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        texture.LoadImage(GameDataManager.GetBytesFromStreamingAsset(path + ".bp3d"));

        // settings
        texture.wrapMode = TextureWrapMode.Clamp;
        texture.filterMode = FilterMode.Trilinear;
        texture.Compress(false);

        return texture;
    }

    private Texture2D LoadBackgroundTextureFromResources(string path)
    {
        return Resources.Load(path, typeof(Texture2D)) as Texture2D;
    }

    /// <summary>
    /// Resizes the background.
    /// </summary>
    private void ResizeBackground(GameObject background, BackgroundAlign align)
    {
        var deviceResolution = new Rect(0, 0, guiCamera.pixelWidth, guiCamera.pixelHeight);

        if (Application.platform == RuntimePlatform.Android)
        {
            deviceResolution.width = DisplayMetricsAndroid.WidthPixels;
            deviceResolution.height = DisplayMetricsAndroid.HeightPixels;
        }

        // Converts device pixels into UI units. For example, activeHeight 768 on a 640-pixel-high
        // screen gives 1.2.
        var heightRatio = gameObject.GetComponent<UIRoot>().activeHeight / deviceResolution.height;
        var bgScale = background.transform.localScale;
        // scaleX and scaleY are factors relative to the current localScale that make the
        // background exactly screen-wide or screen-high in UI units.
        var scaleX = deviceResolution.width * heightRatio / bgScale.x;
        var scaleY = deviceResolution.height * heightRatio / bgScale.y;
        // Height fit is tried first, and the size is rounded to whole UI units.
        var scale = scaleY;
        background.transform.localScale = new Vector3(Mathf.RoundToInt(bgScale.x * scale), Mathf.RoundToInt(bgScale.y * scale), 1f);
        
        // resulting scale
        var newScale = background.transform.localScale;
        // If width is too small, we should use width fit instead of height fit
        if (newScale.x < deviceResolution.width * heightRatio)
        {
            // Width fit example: a 1024x768 background on 1136x640 with ratio 1.2 gives scaleY 1,
            // which leaves it 1024 wide, below 1363.2. scaleX 1.33125 then makes it 1363x1022.
            scale = scaleX;
            background.transform.localScale = new Vector3(Mathf.RoundToInt(bgScale.x * scale), Mathf.RoundToInt(bgScale.y * scale), 1f);
        }
        
        var pos = background.transform.localPosition;
        switch (align)
        {
            case BackgroundAlign.Bottom:
                // Sets y to half the background's overflow above the UI height, so its bottom
                // edge meets the screen bottom on every fit. For example, height 1022 with
                // activeHeight 768 gives y 127.
                pos.y = (background.transform.localScale.y - gameObject.GetComponent<UIRoot>().activeHeight) * 0.5f;
                break;
            default:
                break;
        }
        background.transform.localPosition = pos;
        
        // update gameobjects
        foreach (var go in repositionWithBackground)
        {
            var localPos = go.transform.localPosition;
            
            // scale is the ratio of the new background size to its previous one, so linked
            // positions stay proportional across repeated calls. x, y and z are rounded to whole
            // units.
            localPos *= scale;
            localPos.x = Mathf.RoundToInt(localPos.x);
            localPos.y = Mathf.RoundToInt(localPos.y);
            localPos.z = Mathf.RoundToInt(localPos.z);
            go.transform.localPosition = localPos;
        }

        foreach (var go in resizeWithBackground)
        {
            // If we have a panel component attached to the element, we need
            // to reposition its clip range instead of scaling it
            var panel = go.GetComponent<UIPanel>();

            // Only the clip size (z, w) is scaled. The clip centre and the panel's transform stay
            // as they are.
            if (panel != null)
            {
                Vector4 clipRange = panel.clipRange;
                clipRange.z *= scale;
                clipRange.w *= scale;
                panel.clipRange = clipRange;
            }
            else
            {
                Vector3 localScale = go.transform.localScale;
                localScale *= scale;
                go.transform.localScale = localScale;
            }
        }
    }

    /// <summary>
    /// Loads atlases specified for current screen resolution and
    /// puts them in all UIAtlas elements.
    /// </summary>
    private void LoadAtlases(ResolutionType resolution)
    {
        UIAtlas resolutionAtlas;
        string resolutionPath;
        foreach (var atlasInfo in atlases)
        {
            switch (resolution)
            {
                case ResolutionType.SD:
                    resolutionPath = atlasInfo.SDAtlasPath;
                    break;
                case ResolutionType.SHD:
                    resolutionPath = atlasInfo.SHDAtlasPath;
                    break;
                default:
                    resolutionPath = atlasInfo.HDAtlasPath;
                    break;
            }
            // A wrong path yields null, which fails on the next line. Every entry needs a valid
            // path for each resolution that can be chosen.
            resolutionAtlas = Resources.Load(resolutionPath, typeof(UIAtlas)) as UIAtlas;
            // Setting replacement on the reference atlas redirects every widget using that
            // reference, so no widget is touched directly.
            atlasInfo.referenceAtlas.replacement = resolutionAtlas.GetComponent<UIAtlas>();
        }
    }

    /// <summary>
    /// Loads fonts specified for current screen resolution.
    /// </summary>
    private void LoadFonts(ResolutionType resolution)
    {
        UIFont resolutionFont;
        string resolutionPath;
        foreach (var fontInfo in fonts)
        {
            switch (resolution)
            {
                case ResolutionType.SD:
                    resolutionPath = fontInfo.SDFontPath;
                    break;
                case ResolutionType.SHD:
                    resolutionPath = fontInfo.SHDFontPath;
                    break;
                default:
                    resolutionPath = fontInfo.HDFontPath;
                    break;
            }
            resolutionFont = Resources.Load(resolutionPath, typeof(UIFont)) as UIFont;
            // Same as atlases: widgets keep the reference font and draw with its replacement.
            fontInfo.referenceFont.replacement = resolutionFont.GetComponent<UIFont>();
        }
    }

    /// <summary>
    /// This method returns path of the image with specified title for
    /// current screen resolution. If image is not found - it will return null.
    /// </summary>
    /// <returns>Path of the image without extension.</returns>
    /// <param name="imageTilte">Image tilte.</param>
    public string GetImagePath(string imageTilte)
    {
        // The resolution is re-evaluated on every call, with the same cutoffs as Awake.
        var resolution = ScreenHelper.GetResolutionTypeForCamera(guiCamera, !useCustomResolutionCutoffs, HDResolutionCutOff, SHDResolutionCutOff);
        foreach (var image in images)
        {
            // The first entry with an exactly equal title wins. Case matters.
            if (image.title == imageTilte)
            {
                switch (resolution)
                {
                    case ResolutionType.SD:
                        return image.SDPath;
                    case ResolutionType.SHD:
                        return image.SHDPath;
                    default:
                        return image.HDPath;
                }
            }
        }
        return null;
    }
}
