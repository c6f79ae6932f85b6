// Stand-in for the UnitySerializer package (API contract).
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class)]
public class SerializeAllAttribute : Attribute { }

public static class Radical
{
	public static void RemoveComponent(GameObject go, Type type) { }
}

namespace Serialization
{
	public static class UnitySerializer
	{
		public static void SerializeToFile(object item, string filename) { }
		public static T DeserializeFromFile<T>(string filename) where T : class { return null; }
	}
}
