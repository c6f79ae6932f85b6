// Stand-in for Unity's Application, Time, Screen, Input and Debug, and the engine's enums and
// attributes. The values a real player gets from the device (platform, paths, screen, input)
// come from Host.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		public static RuntimePlatform platform
		{
			get { return Host.Platform; }
		}

		public static bool isEditor
		{
			// Always false in this stub, unlike Unity, which gives true while running inside the
			// editor.
			get { return false; }
		}

		public static string dataPath
		{
			get { return Host.DataPath; }
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(Host.DataPath, "StreamingAssets"); }
		}

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(Host.PersistentDataPath);
				return Host.PersistentDataPath;
			}
		}

		// Nothing is opened here: the URL is recorded and logged.
		public static void OpenURL(string url)
		{
			Host.OpenedURLs.Add(url);
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
			Debug.Log("Application.Quit");
			Host.SendApplicationMessage("OnApplicationQuit");
		}

		// The scene changes at the end of the current frame, as in the player.
		public static void LoadLevel(string name)
		{
			Host.LoadLevel(name);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float realtimeSinceStartup;
		public static float timeScale = 1;
		public static int frameCount;

		internal static void Advance(float delta)
		{
			realtimeSinceStartup += delta;
			deltaTime = delta * timeScale;
			time += deltaTime;
			frameCount++;
		}

		internal static void Reset()
		{
			deltaTime = 0;
			time = 0;
			realtimeSinceStartup = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Unlike Unity, where Screen.width and Screen.height are read-only values of the actual
		/// display, this stub makes them plain fields fixed at 1024 by 768 until something assigns
		/// them.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	// Input the host sets: the pointer (mouse or one touch) and keys pressed this frame.
	public static class Input
	{
		private static bool buttonHeld;
		private static bool buttonHeldLastFrame;
		private static bool nextButtonState;
		private static readonly System.Collections.Generic.HashSet<KeyCode> keysDown = new System.Collections.Generic.HashSet<KeyCode>();
		private static readonly System.Collections.Generic.HashSet<KeyCode> nextKeysDown = new System.Collections.Generic.HashSet<KeyCode>();

		public static Vector3 mousePosition;

		/// <summary>Host side: moves the pointer and sets whether it is pressed from the next frame.</summary>
		public static void SetPointer(Vector3 position, bool pressed)
		{
			mousePosition = position;
			nextButtonState = pressed;
		}

		/// <summary>Host side: the key reads as pressed down during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			nextKeysDown.Add(key);
		}

		internal static void BeginFrame()
		{
			buttonHeldLastFrame = buttonHeld;
			buttonHeld = nextButtonState;
			keysDown.Clear();
			keysDown.UnionWith(nextKeysDown);
			nextKeysDown.Clear();
		}

		internal static void Reset()
		{
			buttonHeld = buttonHeldLastFrame = nextButtonState = false;
			keysDown.Clear();
			nextKeysDown.Clear();
			mousePosition = Vector3.zero;
		}

		public static bool GetMouseButton(int button)
		{
			// Only button 0 is ever reported in this stub, unlike Unity, which also tracks the
			// right (1) and middle (2) mouse buttons.
			return button == 0 && buttonHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && buttonHeld && !buttonHeldLastFrame;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !buttonHeld && buttonHeldLastFrame;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Write("Log", message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning", message);
		}

		public static void LogError(object message)
		{
			Write("Error", message);
			Host.Errors.Add(Convert.ToString(message));
		}

		public static void LogException(Exception exception)
		{
			LogError(exception.ToString());
		}

		private static void Write(string kind, object message)
		{
			string line = kind + ": " + message;
			lock (Host.Logs)
			{
				Host.Logs.Add(line);
			}
			Console.WriteLine(line);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public enum TextureFormat
	{
		ARGB32 = 5,
		RGBA32 = 4
	}

	public enum TextureWrapMode
	{
		Repeat,
		Clamp
	}

	public enum FilterMode
	{
		Point,
		Bilinear,
		Trilinear
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
