// Stand-in for UnityEngine.GameObject: components, active state, lookups and messages,
// with Unity's rules (messages and child lookups skip inactive objects).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool keptOnLoad;
		private bool active = true;
		private Transform ownTransform;

		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag not
		/// defined in the project is assigned.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			Host.Register(this);
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = ownTransform.parent;
				return active && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		internal bool IsAssetObject
		{
			get { return transform.root.gameObject.isAsset; }
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			active = value;
			Host.ActiveStateChanged(this, wasActive);
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type required in new Type[] { require.m_Type0, require.m_Type1 })
				{
					if (required != null && GetComponent(required) == null)
					{
						AddComponent(required);
					}
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.Attach(this);
			Host.ApplySerializationDefaults(component);
			components.Add(component);
			Host.ComponentAdded(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (!component.destroyed && type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> result = new List<Component>();
			foreach (Component component in components)
			{
				if (!component.destroyed && type.IsInstanceOfType(component))
				{
					result.Add(component);
				}
			}
			return result.ToArray();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> result = new List<T>();
			CollectInChildren(this, result, includeInactive);
			return result.ToArray();
		}

		private static void CollectInChildren<T>(GameObject go, List<T> result, bool includeInactive) where T : Component
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in go.components)
			{
				if (!component.destroyed && component is T)
				{
					result.Add((T)component);
				}
			}
			foreach (Transform child in go.transform.children)
			{
				CollectInChildren(child.gameObject, result, includeInactive);
			}
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			if (!BroadcastTo(this, methodName, parameter) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		private static bool BroadcastTo(GameObject go, string methodName, object parameter)
		{
			if (!go.activeInHierarchy)
			{
				return false;
			}
			bool received = go.Deliver(methodName, parameter);
			foreach (Transform child in go.transform.children.ToArray())
			{
				received |= BroadcastTo(child.gameObject, methodName, parameter);
			}
			return received;
		}

		// Calls the named method (any access, with none or one parameter) on every script of
		// this object, disabled ones too; only the most derived declaration runs.
		internal bool Deliver(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (component.destroyed || !(component is MonoBehaviour))
				{
					continue;
				}
				MethodInfo method = FindMessageMethod(component.GetType(), methodName);
				if (method == null)
				{
					continue;
				}
				received = true;
				object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
				try
				{
					method.Invoke(component, args);
				}
				catch (TargetInvocationException exception)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
				}
			}
			return received;
		}

		internal static MethodInfo FindMessageMethod(Type type, string methodName)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name == methodName && method.GetParameters().Length <= 1)
					{
						return method;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A name with '/' is compared as one whole name in this stub, unlike Unity, which reads it
		/// as a path down through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.LiveObjects())
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}
}
