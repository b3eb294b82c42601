// Stand-in for the game's world (global namespace), which can't be had here: the object database,
// the net scene's prefabs, global keys, localization and logging, with only what the project uses.
// A method that Harmony patches carries NoInlining.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ObjectDB : MonoBehaviour
{
	public static ObjectDB instance;
	public List<GameObject> m_items = new();
	public List<Recipe> m_recipes = new();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake() => instance = this;

	public GameObject GetItemPrefab(string name) => m_items.FirstOrDefault(i => i.name == name);
}

public class ZNetScene : MonoBehaviour
{
	public static ZNetScene instance;
	public List<GameObject> m_prefabs = new();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake() => instance = this;

	public GameObject GetPrefab(string name) => m_prefabs.FirstOrDefault(p => p.name == name);

	public string[] GetPrefabNames() => m_prefabs.Select(p => p.name).ToArray();
}

public enum GlobalKeys
{
	NoCraftCost,
}

public class ZoneSystem : MonoBehaviour
{
	public static ZoneSystem instance;
	public HashSet<GlobalKeys> m_globalKeys = new();

	public void Awake() => instance = this;

	public bool GetGlobalKey(GlobalKeys key) => m_globalKeys.Contains(key);
}

public class MessageHud
{
	public enum MessageType
	{
		Center = 2,
	}
}

public struct ZDOID
{
}

public struct Vector2i
{
	public int x, y;

	public Vector2i(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}

public static class ZLog
{
	public static void Log(object o) => Debug.Log(o);
	public static void LogWarning(object o) => Debug.LogWarning(o);
}

public class Localization
{
	private static Localization m_instance;
	private readonly Dictionary<string, string> m_translations = new();

	public static Localization instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new Localization();
				m_instance.SetupLanguage(PlayerPrefs.GetString("language", "English"));
			}

			return m_instance;
		}
	}

	/// <summary>The stand-in has no translation files: setting a language up starts it empty.</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetupLanguage(string language) => m_translations.Clear();

	public void AddWord(string key, string text) => m_translations[key] = text;

	public string Localize(string text) => text.StartsWith('$') && m_translations.TryGetValue(text[1..], out string word) ? word : text;
}
