// Stand-in for the UnitySerializer package: SerializeAll, saving and loading a whole object graph
// (every instance field, private ones too) through Newtonsoft.Json, and Radical.RemoveComponent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

[AttributeUsage(AttributeTargets.Class)]
public class SerializeAllAttribute : Attribute { }

public static class Radical
{
	public static void RemoveComponent(GameObject go, Type type)
	{
		Component component = go.GetComponent(type);
		if (component != null)
		{
			UnityEngine.Object.DestroyImmediate(component);
		}
	}
}

namespace Serialization
{
	public static class UnitySerializer
	{
		private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new FieldsContractResolver(),
			TypeNameHandling = TypeNameHandling.Auto,
			PreserveReferencesHandling = PreserveReferencesHandling.Objects
		};

		public static void SerializeToFile(object item, string filename)
		{
			File.WriteAllText(filename, JsonConvert.SerializeObject(item, settings));
		}

		public static T DeserializeFromFile<T>(string filename) where T : class
		{
			if (!File.Exists(filename))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(filename), settings);
		}

		/// <summary>
		/// Every instance field of the class and its bases, no properties; objects are made without
		/// running their constructors, as the saved fields give their state.
		/// </summary>
		private class FieldsContractResolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				List<MemberInfo> members = new List<MemberInfo>();
				for (Type type = objectType; type != null && type != typeof(object); type = type.BaseType)
				{
					members.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				}
				return members;
			}

			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
			{
				return base.CreateProperties(type, MemberSerialization.Fields);
			}

			/// <summary>
			/// Named after the declaring class too, so equal names in a class and its base stay apart.
			/// </summary>
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty property = base.CreateProperty(member, memberSerialization);
				property.PropertyName = member.DeclaringType.Name + "." + member.Name;
				property.ValueProvider = new ReflectionValueProvider(member);
				property.Readable = true;
				property.Writable = true;
				return property;
			}

			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				JsonObjectContract contract = base.CreateObjectContract(objectType);
				contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
				contract.DefaultCreatorNonPublic = false;
				return contract;
			}
		}
	}
}
