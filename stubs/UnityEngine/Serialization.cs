// Stand-in for the Unity engine's serialization (SerializeField, ISerializationCallbackReceiver,
// JsonUtility), handed on to Newtonsoft.Json with the engine's rules: public instance fields and
// [SerializeField] private fields, no properties, no statics, lists replaced rather than appended
// to, and the receiver callbacks around writing and reading.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}

	public static class JsonUtility
	{
		class FieldResolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				List<MemberInfo> members = new List<MemberInfo>();
				for (Type type = objectType; type != null && type != typeof(object); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
							members.Add(field);
					}
				}
				return members;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty property = base.CreateProperty(member, memberSerialization);
				property.Readable = true;
				property.Writable = true;
				return property;
			}

			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				JsonObjectContract contract = base.CreateObjectContract(objectType);
				if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
				{
					contract.OnSerializingCallbacks.Add((o, context) => ((ISerializationCallbackReceiver)o).OnBeforeSerialize());
					contract.OnDeserializedCallbacks.Add((o, context) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
				}
				return contract;
			}
		}

		/// <summary>
		/// Unlike Unity's JsonUtility, types need no [Serializable] attribute here, and
		/// dictionaries are written and read as well.
		/// </summary>
		static JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new FieldResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
		};

		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj, settings);
		}

		public static T FromJson<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, settings);
		}
	}
}
