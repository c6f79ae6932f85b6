// Host side of the engine stand-in (not part of Unity's API): it plays the Unity player's part.
// It keeps the live objects, steps frames (Awake/OnEnable, Start, FixedUpdate, Update, coroutines,
// deferred Destroy with OnDisable/OnDestroy), loads scenes through builders the host registers,
// keeps prefab assets out of the loop, and does Unity's serialization work: the defaults a field
// gets in the editor, and Instantiate's copy that remaps references into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Object> pendingDestroy = new List<Object>();
		private static readonly List<MonoBehaviour> deferredAwake = new List<MonoBehaviour>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		private static readonly Dictionary<string, MethodInfo> callbacks = new Dictionary<string, MethodInfo>();
		private static int buildDepth;
		private static string pendingLevel;

		/// <summary>
		/// Fixed starting value; a Unity player reports the platform it actually runs on in
		/// Application.platform.
		/// </summary>
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-player-data");
		public static readonly List<string> OpenedURLs = new List<string>();
		public static bool QuitRequested;
		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> Errors = new List<string>();

		public static string DataPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Assets"); }
		}

		/// <summary>Destroys every object (with OnDisable/OnDestroy) and restores the defaults.</summary>
		public static void Reset()
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.destroyed)
				{
					DestroyNow(go);
				}
			}
			objects.Clear();
			pendingDestroy.Clear();
			deferredAwake.Clear();
			scenes.Clear();
			resources.Clear();
			buildDepth = 0;
			Platform = RuntimePlatform.LinuxPlayer;
			OpenedURLs.Clear();
			QuitRequested = false;
			Logs.Clear();
			Errors.Clear();
			Application.loadedLevelName = string.Empty;
			Time.Reset();
			Input.Reset();
			// Fixed 1024 by 768 size on reset, whereas in Unity Screen.width and Screen.height
			// follow the real window or display.
			Screen.width = 1024;
			Screen.height = 768;
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Step(float deltaTime = 1f / 60f)
		{
			LoadPendingLevel();
			Time.Advance(deltaTime);
			Input.BeginFrame();

			List<MonoBehaviour> behaviours = RunningBehaviours();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.started && IsRunning(mb))
				{
					mb.started = true;
					object result = Call(mb, "Start");
					if (result is IEnumerator)
					{
						mb.StartCoroutine((IEnumerator)result);
					}
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				// FixedUpdate runs exactly once per Step, with that frame's deltaTime; Unity runs
				// it on its own fixed timestep, which can be zero or several times in one frame.
				if (mb.started && IsRunning(mb)) Call(mb, "FixedUpdate");
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.started && IsRunning(mb)) Call(mb, "Update");
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				foreach (Coroutine coroutine in mb.coroutines.ToArray())
				{
					if (!coroutine.finished && mb.gameObject.activeInHierarchy && !mb.destroyed)
					{
						try
						{
							coroutine.Tick(Time.deltaTime);
						}
						catch (Exception exception)
						{
							coroutine.finished = true;
							Debug.LogException(exception);
						}
					}
				}
				mb.coroutines.RemoveAll(c => c.finished);
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.started && IsRunning(mb)) Call(mb, "LateUpdate");
			}
			ProcessDestroys();
			LoadPendingLevel();
		}

		/// <summary>Steps frames until the given game time (unscaled) has passed.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float elapsed = 0; elapsed < seconds - 1e-4f; elapsed += deltaTime)
			{
				Step(deltaTime);
			}
		}

		/// <summary>
		/// Builds objects as a loaded scene holds them: Awake and OnEnable run once the builder has
		/// set every field, for all the objects it made.
		/// </summary>
		public static void Build(Action builder)
		{
			buildDepth++;
			try
			{
				builder();
			}
			finally
			{
				buildDepth--;
			}
			if (buildDepth == 0)
			{
				MonoBehaviour[] pending = deferredAwake.ToArray();
				deferredAwake.Clear();
				foreach (MonoBehaviour mb in pending)
				{
					if (!mb.destroyed && !mb.gameObject.IsAssetObject && mb.gameObject.activeInHierarchy)
					{
						Awaken(mb);
					}
				}
			}
		}

		/// <summary>Registers the builder that Application.LoadLevel runs for a scene name.</summary>
		public static void RegisterScene(string sceneName, Action builder)
		{
			scenes[sceneName] = builder;
		}

		/// <summary>Makes a prefab asset: it stays out of the loop and of scene lookups.</summary>
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isAsset = true;
			return go;
		}

		/// <summary>Makes an asset loadable through Resources.Load under the given path.</summary>
		public static void RegisterResource(string path, Object asset)
		{
			resources[path] = asset;
		}

		/// <summary>Sends a Unity application message (OnApplicationPause, OnApplicationFocus,
		/// OnApplicationQuit) to every running script.</summary>
		public static void SendApplicationMessage(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in RunningBehaviours())
			{
				MethodInfo method = GameObject.FindMessageMethod(mb.GetType(), message);
				if (method != null)
				{
					Invoke(mb, method, method.GetParameters().Length == 0 ? null : args);
				}
			}
		}

		// ------------------------------------------------------------------ internal

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && !go.IsAssetObject)
				{
					yield return go;
				}
			}
		}

		internal static Object FindResource(string path)
		{
			Object asset;
			resources.TryGetValue(path, out asset);
			return asset;
		}

		internal static void LoadLevel(string sceneName)
		{
			pendingLevel = sceneName;
		}

		private static void LoadPendingLevel()
		{
			if (pendingLevel == null)
			{
				return;
			}
			string sceneName = pendingLevel;
			pendingLevel = null;
			ProcessDestroys();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && !go.isAsset && go.transform.parent == null && !go.keptOnLoad)
				{
					DestroyNow(go);
				}
			}
			Application.loadedLevelName = sceneName;
			Action builder;
			// An unregistered name still destroys the scene objects and changes loadedLevelName,
			// with no error; Unity logs an error for a scene that is not in the build and does not
			// load it.
			if (scenes.TryGetValue(sceneName, out builder))
			{
				Build(builder);
			}
		}

		private static List<MonoBehaviour> RunningBehaviours()
		{
			List<MonoBehaviour> result = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component component in go.components)
				{
					MonoBehaviour mb = component as MonoBehaviour;
					if (mb != null && mb.awoken)
					{
						result.Add(mb);
					}
				}
			}
			return result;
		}

		private static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		internal static object Call(MonoBehaviour mb, string callback)
		{
			string key = mb.GetType().FullName + ":" + callback;
			MethodInfo method;
			if (!callbacks.TryGetValue(key, out method))
			{
				method = GameObject.FindMessageMethod(mb.GetType(), callback);
				if (method != null && method.GetParameters().Length != 0)
				{
					method = null;
				}
				callbacks[key] = method;
			}
			return method == null ? null : Invoke(mb, method, null);
		}

		private static object Invoke(MonoBehaviour mb, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(mb, args);
			}
			catch (TargetInvocationException exception)
			{
				Debug.LogException(exception.InnerException);
				return null;
			}
		}

		internal static void ComponentAdded(Component component)
		{
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb == null || component.gameObject.IsAssetObject)
			{
				return;
			}
			if (buildDepth > 0)
			{
				deferredAwake.Add(mb);
			}
			else if (component.gameObject.activeInHierarchy)
			{
				Awaken(mb);
			}
		}

		private static void Awaken(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (!mb.destroyed && mb.enabled && !mb.enableCalled && mb.gameObject.activeInHierarchy)
			{
				mb.enableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		private static void Disable(MonoBehaviour mb)
		{
			if (mb.enableCalled)
			{
				mb.enableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		internal static void EnabledChanged(Behaviour behaviour)
		{
			MonoBehaviour mb = behaviour as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy)
			{
				return;
			}
			if (mb.enabled)
			{
				Awaken(mb);
			}
			else
			{
				Disable(mb);
			}
		}

		internal static void ActiveStateChanged(GameObject go, bool wasActive)
		{
			bool nowActive = go.activeInHierarchy;
			if (nowActive == wasActive || go.IsAssetObject || buildDepth > 0)
			{
				return;
			}
			ApplyActivation(go, nowActive, true);
		}

		private static void ApplyActivation(GameObject go, bool active, bool changedObject)
		{
			if (!changedObject && !go.activeSelf)
			{
				return;
			}
			foreach (Component component in go.components.ToArray())
			{
				MonoBehaviour mb = component as MonoBehaviour;
				if (mb == null || mb.destroyed)
				{
					continue;
				}
				if (active)
				{
					Awaken(mb);
				}
				else
				{
					Disable(mb);
					mb.StopAllCoroutines();
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				ApplyActivation(child.gameObject, active, false);
			}
		}

		internal static void ScheduleDestroy(Object obj)
		{
			// Destroying a Transform is silently ignored here; Unity logs an error that a
			// Transform cannot be destroyed and that the GameObject should be destroyed instead.
			if (!ReferenceEquals(obj, null) && !obj.destroyed && !pendingDestroy.Contains(obj) && !(obj is Transform))
			{
				pendingDestroy.Add(obj);
			}
		}

		private static void ProcessDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyImmediate(obj);
			}
		}

		internal static void DestroyImmediate(Object obj)
		{
			// Transforms are skipped without a message here as well, unlike Unity, which logs an
			// error for them.
			if (!ReferenceEquals(obj, null) && !obj.destroyed && !(obj is Transform))
			{
				if (obj is GameObject)
				{
					DestroyNow((GameObject)obj);
				}
				else if (obj is Component)
				{
					DestroyComponent((Component)obj);
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
				else
				{
					obj.destroyed = true;
				}
			}
		}

		private static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
			{
				return;
			}
			foreach (Component component in go.components.ToArray())
			{
				DestroyComponent(component);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				DestroyNow(child.gameObject);
			}
			go.destroyed = true;
			Transform parent = go.transform.parent;
			if (!ReferenceEquals(parent, null))
			{
				parent.children.Remove(go.transform);
			}
			objects.Remove(go);
		}

		private static void DestroyComponent(Component component)
		{
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && !mb.destroyed)
			{
				Disable(mb);
				mb.StopAllCoroutines();
				if (mb.awoken)
				{
					Call(mb, "OnDestroy");
				}
			}
			component.destroyed = true;
		}

		// ------------------------------------------------------------------ serialization

		internal static Object Instantiate(Object original)
		{
			if (original is ScriptableObject)
			{
				Object asset = (Object)Activator.CreateInstance(original.GetType(), true);
				CopySerializedFields(original, asset, new Dictionary<Object, Object>());
				asset.name = original.name + "(Clone)";
				return asset;
			}
			GameObject source = original as GameObject;
			if (source == null && original is Component)
			{
				source = ((Component)original).gameObject;
			}
			if (source == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			// Awake and OnEnable run once every field of the copy is set
			Build(() =>
			{
				copy = CreateCopies(source, map, null);
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component)
					{
						CopySerializedFields(pair.Key, pair.Value, map);
					}
				}
				copy.name = source.name + "(Clone)";
			});
			return original is Component ? map[original] : copy;
		}

		private static GameObject CreateCopies(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			if (!source.activeSelf)
			{
				copy.SetActive(false);
			}
			foreach (Component component in source.components)
			{
				if (component is Transform || component.destroyed)
				{
					continue;
				}
				Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone.Attach(copy);
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children)
			{
				CreateCopies(child.gameObject, map, copy.transform);
			}
			foreach (Component component in source.components)
			{
				if (!(component is Transform) && !component.destroyed)
				{
					ComponentAdded((Component)map[component]);
				}
			}
			return copy;
		}

		private static void CopySerializedFields(object source, object target, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo field in SerializedFields(source.GetType()))
			{
				field.SetValue(target, CloneValue(field.GetValue(source), map));
			}
		}

		private static object CloneValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
			{
				return null;
			}
			Object unityObject = value as Object;
			if (!ReferenceEquals(unityObject, null))
			{
				Object mapped;
				return map.TryGetValue(unityObject, out mapped) ? mapped : value;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType)
			{
				return value;
			}
			if (type.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					copy.SetValue(CloneValue(source.GetValue(i), map), i);
				}
				return copy;
			}
			if (IsList(type))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					copy.Add(CloneValue(item, map));
				}
				return copy;
			}
			object clone = Activator.CreateInstance(type, true);
			CopySerializedFields(value, clone, map);
			return clone;
		}

		/// <summary>
		/// Gives null serialized fields the value Unity's editor gives them: an empty string, array
		/// or list, or a new instance of a [Serializable] class.
		/// </summary>
		internal static void ApplySerializationDefaults(object target, int depth = 0)
		{
			if (depth > 7)
			{
				return;
			}
			foreach (FieldInfo field in SerializedFields(target.GetType()))
			{
				Type type = field.FieldType;
				object value = field.GetValue(target);
				if (value == null)
				{
					if (type == typeof(string))
					{
						value = string.Empty;
					}
					else if (type.IsArray)
					{
						value = Array.CreateInstance(type.GetElementType(), 0);
					}
					else if (IsList(type))
					{
						value = Activator.CreateInstance(type);
					}
					else if (type.IsClass && !typeof(Object).IsAssignableFrom(type))
					{
						value = Activator.CreateInstance(type, true);
					}
					field.SetValue(target, value);
				}
				if (value != null && type.IsClass && !type.IsArray && !IsList(type) && type != typeof(string) && !typeof(Object).IsAssignableFrom(type))
				{
					ApplySerializationDefaults(value, depth + 1);
				}
			}
		}

		private static bool IsList(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
		}

		private static readonly Dictionary<Type, List<FieldInfo>> serializedFieldsCache = new Dictionary<Type, List<FieldInfo>>();

		private static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> fields;
			if (serializedFieldsCache.TryGetValue(type, out fields))
			{
				return fields;
			}
			fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsInitOnly || field.IsNotSerialized)
					{
						continue;
					}
					if (!field.IsPublic && field.GetCustomAttribute(typeof(SerializeField)) == null)
					{
						continue;
					}
					if (IsSerializableType(field.FieldType))
					{
						fields.Add(field);
					}
				}
			}
			serializedFieldsCache[type] = fields;
			return fields;
		}

		private static bool IsSerializableType(Type type)
		{
			if (type.IsArray)
			{
				return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType());
			}
			if (IsList(type))
			{
				return IsSerializableType(type.GetGenericArguments()[0]);
			}
			if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsGenericType || type == typeof(object))
			{
				return false;
			}
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
				|| type.Namespace == "UnityEngine" && type.IsValueType || type.IsSerializable;
		}
	}
}
