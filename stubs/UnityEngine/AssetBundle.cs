// Stand-in for Unity's AssetBundle. The placeholder bundle is JSON: prefab name, then component
// type, then field values (an object for a nested field).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		private static readonly JsonSerializerOptions options = new() { Converters = { new JsonStringEnumConverter() } };
		private readonly Dictionary<string, GameObject> prefabs = new();

		/// <summary>
		/// Bad input throws here, from the JSON parser or from First when a component name matches
		/// no type, whereas Unity's LoadFromStream gives null for a bundle it can't load.
		/// </summary>
		public static AssetBundle LoadFromStream(Stream stream)
		{
			AssetBundle bundle = new();
			using JsonDocument document = JsonDocument.Parse(stream);
			foreach (JsonProperty prefab in document.RootElement.EnumerateObject())
			{
				GameObject gameObject = new(prefab.Name);
				foreach (JsonProperty component in prefab.Value.EnumerateObject())
				{
					Type type = typeof(AssetBundle).Assembly.GetTypes().First(t => t.Name == component.Name && t.IsSubclassOf(typeof(Component)));
					Fill(gameObject.AddComponent(type), component.Value);
				}

				bundle.prefabs[prefab.Name] = gameObject;
			}

			return bundle;
		}

		private static void Fill(object target, JsonElement values)
		{
			foreach (JsonProperty value in values.EnumerateObject())
			{
				FieldInfo field = target.GetType().GetField(value.Name)!;
				object fieldValue = value.Value.ValueKind == JsonValueKind.Object
					? field.GetValue(target) ?? Activator.CreateInstance(field.FieldType)!
					: value.Value.Deserialize(field.FieldType, options);
				if (value.Value.ValueKind == JsonValueKind.Object) Fill(fieldValue, value.Value);
				field.SetValue(target, fieldValue);
			}
		}

		public T LoadAsset<T>(string name) where T : Object => prefabs.TryGetValue(name, out GameObject prefab) ? prefab as T : null;
	}
}
