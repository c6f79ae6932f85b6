using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Started also gives the level's layer count.
/// </summary>
public delegate void LevelCompletedEvent(Level level);
public delegate void LevelStartedEvent(Level level, int numberOfLayers);

/// <summary>
/// One level on screen: its image over one or more layers (child transforms) that start turned away
/// from solved (the identity rotation). The arc-ball turns the selected layer, or all of them; once
/// every layer is within the auto-completion angle of solved, the level turns itself to solved.
/// </summary>
public class Level : MonoBehaviour
{
	// Raised from Start, once the image is loaded
	public event LevelLoaded loaded;
	public event ImageAutoCompletionBegan autoCompletionBegan;
	public event ImageAssembled assembled;

	private LevelData levelData = null;
	private RotationSettings rotationSettings = null;
	// Colour and image the layers are drawn with
	private Color color;
	private Texture2D image = null;

	private Transform[] layers = null;
	private int currentLayerIndex = 0;

	private float playTime = 0;
	private bool paused = false;
	private bool completing = false;
	private bool solutionUsed = false;

	/// <summary>
	/// Called right after the component is added: makes the layers, turned away from solved by
	/// Random (seedable), and the arc-ball that turns them.
	/// </summary>
	public void Setup(LevelData data, Color levelColor, LevelsManagementSettings levelsManagementSettings,
			RotationSettings levelRotationSettings)
	{
		levelData = data;
		color = levelColor;
		rotationSettings = levelRotationSettings;

		int numberOfLayers = 1;
		GameModeData gameMode = GameDataManager.Instance.GetGameModeWithID(PlayerDataManager.Instance.GetCurrentGameModeID());
		if (gameMode != null && gameMode.UseLayers())
		{
			numberOfLayers = levelsManagementSettings.numberOfLayers;
		}

		layers = new Transform[numberOfLayers];
		for (int i = 0; i < numberOfLayers; i++)
		{
			layers[i] = new GameObject("Layer " + (i + 1)).transform;
			layers[i].parent = transform;
			float angle = Random.Range(levelsManagementSettings.minStartAngle, levelsManagementSettings.maxStartAngle);
			layers[i].localRotation = Quaternion.AngleAxis(angle, GetRandomAxis(levelsManagementSettings.rotationConstraint));
		}

		ArcBall arcBall = gameObject.AddComponent<ArcBall>();
		arcBall.constraint = levelsManagementSettings.rotationConstraint;
		arcBall.rotate += Rotate;
	}

	void Start()
	{
		LoadImage();

		if (loaded != null)
		{
			loaded(this);
		}
	}

	void Update()
	{
		if (completing)
		{
			return;
		}
		if (!paused)
		{
			playTime += Time.deltaTime;
		}
		if (AreLayersWithinAngle(Quaternion.identity))
		{
			StartCoroutine(AutoComplete());
		}
	}

	public int GetLevelID()
	{
		return levelData.GetID();
	}

	public int GetNumberOfLayers()
	{
		return layers.Length;
	}

	public float GetPlayTime()
	{
		return playTime;
	}

	public bool WasSolutionUsed()
	{
		return solutionUsed;
	}

	public bool IsSolutionUsePermitted()
	{
		return levelData.IsSolutionUsePermitted();
	}

	public bool AlwaysShowSolution()
	{
		return levelData.AlwaysShowSolution();
	}

	public void Pause()
	{
		paused = true;
	}

	public void Resume()
	{
		paused = false;
	}

	/// <summary>
	/// A layer index, or GUILayersSwitch.ALL_LAYERS.
	/// </summary>
	public void SetCurrentLayerIndex(int layerIndex)
	{
		currentLayerIndex = layerIndex;
	}

	/// <summary>
	/// Marks the solution as used and turns the level to solved at once.
	/// </summary>
	public void AutoCompleteWithSolution()
	{
		solutionUsed = true;
		if (!completing)
		{
			StartCoroutine(AutoComplete());
		}
	}

	/// <summary>
	/// The first layer's turn about the view axis, from -180 to 180 degrees (counter-clockwise as seen).
	/// </summary>
	public float Get2DRotationAngle()
	{
		Quaternion rotation = layers[0].localRotation;
		return Mathf.DeltaAngle(0, 2.0f * Mathf.Atan2(rotation.z, rotation.w) * Mathf.Rad2Deg);
	}

	/// <summary>
	/// True when every layer lines up with one common turn about the view axis that is larger than
	/// the auto-completion angle: the picture is assembled, but turned.
	/// </summary>
	public bool IsImageAssembledUpsideDown()
	{
		float angle = Get2DRotationAngle();
		return Mathf.Abs(angle) > rotationSettings.autoCompletionAngle &&
				AreLayersWithinAngle(Quaternion.AngleAxis(angle, Vector3.forward));
	}

	private bool AreLayersWithinAngle(Quaternion target)
	{
		foreach (Transform layer in layers)
		{
			if (Quaternion.Angle(layer.localRotation, target) > rotationSettings.autoCompletionAngle)
			{
				return false;
			}
		}
		return true;
	}

	private void Rotate(Vector3 axis, float velocity)
	{
		if (paused || completing)
		{
			return;
		}

		Quaternion rotation = Quaternion.AngleAxis(velocity * rotationSettings.rotationSpeed, axis);
		for (int i = 0; i < layers.Length; i++)
		{
			if (currentLayerIndex == GUILayersSwitch.ALL_LAYERS || currentLayerIndex == i)
			{
				layers[i].localRotation = rotation * layers[i].localRotation;
			}
		}
	}

	private IEnumerator AutoComplete()
	{
		completing = true;
		if (autoCompletionBegan != null)
		{
			autoCompletionBegan();
		}

		Quaternion[] startRotations = new Quaternion[layers.Length];
		for (int i = 0; i < layers.Length; i++)
		{
			startRotations[i] = layers[i].localRotation;
		}
		float duration = rotationSettings.autoCompletionDuration;
		for (float time = 0; time < duration; time += Time.deltaTime)
		{
			for (int i = 0; i < layers.Length; i++)
			{
				layers[i].localRotation = Quaternion.Slerp(startRotations[i], Quaternion.identity, time / duration);
			}
			yield return null;
		}
		foreach (Transform layer in layers)
		{
			layer.localRotation = Quaternion.identity;
		}

		if (assembled != null)
		{
			assembled();
		}
	}

	private void LoadImage()
	{
		string path = Path.Combine(GameDataManager.Instance.GetImagesFolderPathForLevelPackWithID(levelData.GetLevelpackID()),
				levelData.GetImageFilename());

		if (GlobalSettings.Instance.GetLevelsSource() == ResourceType.StreamingAssetsFolder)
		{
			image = new Texture2D(2, 2);
			if (!image.LoadImage(GameDataManager.GetBytesFromStreamingAsset(path + ".bp3d")))
			{
				image = null;
			}
		}
		else
		{
			image = Resources.Load(path, typeof(Texture2D)) as Texture2D;
		}

		if (image == null)
		{
			Debug.LogError("Level image not found: " + path);
		}
	}

	private static Vector3 GetRandomAxis(ArcBallRotationConstraint constraint)
	{
		float sign = Random.value < 0.5f ? -1.0f : 1.0f;
		switch (constraint)
		{
		case ArcBallRotationConstraint.Only2D:
			return Vector3.forward * sign;
		case ArcBallRotationConstraint.OnlyHorizontal:
			return Vector3.up * sign;
		default:
			Vector3 axis = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
			return axis.magnitude > 0.01f ? axis : Vector3.up * sign;
		}
	}
}
