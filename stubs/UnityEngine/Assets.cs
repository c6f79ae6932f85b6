// Stand-in for Unity's asset side: Resources (files under Assets/Resources and prefabs the host
// registered), WWW over local files, textures sized from their image header, audio clips sized
// from their WAV header, AudioSource (no sound is played; its state is kept) and Camera.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			Object registered = Host.FindResource(path);
			if (!ReferenceEquals(registered, null))
			{
				if (typeof(Component).IsAssignableFrom(systemTypeInstance))
				{
					GameObject go = registered as GameObject ?? ((Component)registered).gameObject;
					return go.GetComponent(systemTypeInstance);
				}
				return systemTypeInstance.IsInstanceOfType(registered) ? registered : null;
			}
			string key = path + "|" + systemTypeInstance.Name;
			Object asset;
			if (loaded.TryGetValue(key, out asset) && asset != null)
			{
				return asset;
			}
			asset = LoadFile(path, systemTypeInstance);
			if (!ReferenceEquals(asset, null))
			{
				loaded[key] = asset;
			}
			return asset;
		}

		private static Object LoadFile(string path, Type type)
		{
			string basePath = Path.Combine(Application.dataPath, "Resources", path);
			if ((type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Object)) && File.Exists(basePath + ".png"))
			{
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(File.ReadAllBytes(basePath + ".png"));
				texture.name = Path.GetFileName(path);
				return texture;
			}
			if ((type == typeof(AudioClip) || type == typeof(Object)) && File.Exists(basePath + ".wav"))
			{
				return AudioClip.FromWav(Path.GetFileName(path), File.ReadAllBytes(basePath + ".wav"));
			}
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				foreach (string extension in new string[] { ".txt", ".bytes" })
				{
					if (File.Exists(basePath + extension))
					{
						TextAsset text = new TextAsset(File.ReadAllBytes(basePath + extension));
						text.name = Path.GetFileName(path);
						return text;
					}
				}
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			if (ReferenceEquals(assetToUnload, null))
			{
				return;
			}
			foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(loaded))
			{
				if (ReferenceEquals(pair.Value, assetToUnload))
				{
					loaded.Remove(pair.Key);
				}
			}
			assetToUnload.destroyed = true;
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which frees the loaded assets that nothing
		/// references any more.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	public class TextAsset : Object
	{
		public readonly byte[] bytes;

		public TextAsset(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(bytes); }
		}
	}

	// Reads a local path or file:// URL at once, so it is done as soon as it is made.
	public class WWW
	{
		private readonly byte[] data;
		private readonly string failure;

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
			try
			{
				data = File.ReadAllBytes(path);
			}
			catch (Exception exception)
			{
				failure = exception.Message;
				data = new byte[0];
			}
		}

		public bool isDone
		{
			get { return true; }
		}

		public string error
		{
			get { return failure; }
		}

		public byte[] bytes
		{
			get { return data; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(data); }
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode;
		public FilterMode filterMode;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		// Takes the size from a PNG or JPEG header; other data leaves the texture unchanged.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24)
			{
				return false;
			}
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = ReadBigEndian(data, 16);
				height = ReadBigEndian(data, 20);
				return true;
			}
			for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length;)
			{
				if (data[i] != 0xFF)
				{
					return false;
				}
				byte marker = data[i + 1];
				int length = (data[i + 2] << 8) | data[i + 3];
				if (marker >= 0xC0 && marker <= 0xC2)
				{
					height = (data[i + 5] << 8) | data[i + 6];
					width = (data[i + 7] << 8) | data[i + 8];
					return true;
				}
				i += 2 + length;
			}
			return false;
		}

		private static int ReadBigEndian(byte[] data, int offset)
		{
			return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
		}

		/// <summary>
		/// Leaves the texture as it is in this stub, unlike Unity, which converts it to a
		/// compressed GPU format.
		/// </summary>
		public void Compress(bool highQuality)
		{
		}
	}

	public class AudioClip : Object
	{
		public float length;

		internal static AudioClip FromWav(string name, byte[] data)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			if (data.Length >= 44)
			{
				int byteRate = BitConverter.ToInt32(data, 28);
				int dataSize = BitConverter.ToInt32(data, 40);
				clip.length = byteRate > 0 ? (float)dataSize / byteRate : 0;
			}
			return clip;
		}
	}

	// Keeps what a sound source would play; a non-looping clip stops once its length has passed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool mute;
		public bool playOnAwake = true;
		private float startedAt = -1;

		public bool isPlaying
		{
			get
			{
				if (startedAt < 0 || clip == null)
				{
					return false;
				}
				return loop || Time.realtimeSinceStartup - startedAt < clip.length;
			}
		}

		public void Play()
		{
			startedAt = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			startedAt = -1;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			// Only logs the clip's name in this stub, unlike Unity, which plays the clip once
			// through this source without assigning it to clip.
			Debug.Log("Playing sound: " + (oneShot != null ? oneShot.name : "null"));
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.LiveObjects())
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.activeInHierarchy && go.tag == "MainCamera")
					{
						return camera;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Gives the whole screen size in this stub, whatever the camera's viewport, unlike Unity,
		/// which gives the pixel size of the camera's own rendered area.
		/// </summary>
		public float pixelWidth
		{
			get { return Screen.width; }
		}

		public float pixelHeight
		{
			get { return Screen.height; }
		}
	}
}
