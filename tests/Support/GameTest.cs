using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of every test: a fresh player (no objects, time at zero), a fresh save folder, the game's
/// singletons and the service stand-ins' records cleared, English strings, a fixed random seed.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Host.Reset();
		Host.PersistentDataPath = saveFolder;
		ClearStatics(typeof(PlayerDataManager).Assembly.GetTypes(), true);
		ClearStatics(new Type[] { typeof(FlurryAndroid), typeof(ChartBoostAndroid), typeof(ChartBoostAndroidManager),
			typeof(EtceteraAndroid), typeof(PlayHaven.PlayHavenManager), typeof(GoogleIAB), typeof(GoogleIABManager),
			typeof(Prime31.GameCircle), typeof(Prime31.GameCircleManager), typeof(Prime31.PlayGameServices),
			typeof(Prime31.GPGManager), typeof(UICamera) }, false);
		UnityEngine.Random.seed = 7;
		Language.SwitchLanguage("en");
	}

	public virtual void Dispose()
	{
		// An unlock check the test left on the worker thread ends before the next test resets the game.
		BindingFlags flags = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic;
		object player = typeof(PlayerDataManager).GetField("instance", flags).GetValue(null);
		Executors.IFuture check = player == null ? null : (Executors.IFuture)typeof(PlayerDataManager).GetField("future", flags).GetValue(player);
		for (int i = 0; check != null && !check.IsDone && i < 500; i++)
		{
			System.Threading.Thread.Sleep(10);
		}
		Host.Reset();
		if (Directory.Exists(saveFolder))
		{
			Directory.Delete(saveFolder, true);
		}
	}

	// Game singletons (a static field of the class's own type) go back to null; the stand-ins'
	// records, events and flags go back to empty.
	private static void ClearStatics(Type[] types, bool singletonsOnly)
	{
		foreach (Type type in types)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.IsLiteral || field.Name == "localPlayerId" || field.Name == "instance" && !singletonsOnly)
				{
					continue;
				}
				object value = field.GetValue(null);
				if (singletonsOnly)
				{
					if (field.FieldType == type)
					{
						field.SetValue(null, null);
					}
				}
				else if (value is IList)
				{
					((IList)value).Clear();
				}
				else if (value is IDictionary)
				{
					((IDictionary)value).Clear();
				}
				else if (!field.IsInitOnly)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
		}
	}

	/// <summary>Steps the player loop for the given seconds of game time.</summary>
	protected static void Run(float seconds)
	{
		Host.Run(seconds);
	}
}
