// The start: does the mod loader's part (the config folder, the plug-in created on a GameObject)
// and the game's part (a little stock content, ObjectDB and ZNetScene woken), then prints what the
// game holds.
using System;
using System.IO;
using System.Linq;
using BepInEx;
using UnityEngine;
using UnityEngine.Audio;
using WowWeapons;

namespace Example;

public static class Program
{
	public static readonly string[] StockItems = { "Iron", "Silver", "FlametalNew", "DragonTear", "FrostCore", "FrozenFuel", "Upgrader5Weapon", "Upgrader7Weapon" };

	public static void Main(string[] args)
	{
		WowWeaponsPlugin plugin = Start(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "WowWeapons-example"));
		(ZNetScene scene, ObjectDB objectDB) = WakeGame();

		Console.WriteLine($"ObjectDB holds {objectDB.m_items.Count} items and {objectDB.m_recipes.Count} recipes:");
		foreach (Recipe recipe in objectDB.m_recipes)
		{
			string resources = string.Join(", ", recipe.m_resources.Select(r => $"{r.m_resItem.name} {r.m_amount}" +
				(r.m_upgraderResource ? " (idol)" : $" +{r.m_amountPerLevel}/level")));
			Console.WriteLine($"  {Localization.instance.Localize(recipe.m_item.m_itemData.m_shared.m_name)} ({recipe.m_item.name}) x{recipe.m_amount} at " +
				$"{recipe.m_craftingStation?.name ?? "the inventory"} level {recipe.m_minStationLevel}: {resources}");
		}

		Console.WriteLine($"ZNetScene holds {scene.m_prefabs.Count} prefabs; sfx_bow_drawWW plays through mixer group " +
			$"'{scene.GetPrefab("sfx_bow_drawWW").GetComponent<AudioSource>().outputAudioMixerGroup?.name}'.");
		UnityEngine.Object.Destroy(plugin.gameObject);
	}

	/// <summary>The loader's part: the config folder, then the plug-in created on a GameObject.</summary>
	public static WowWeaponsPlugin Start(string configFolder)
	{
		Directory.CreateDirectory(configFolder);
		Paths.ConfigPath = configFolder;
		new GameObject("_ZoneSystem").AddComponent<ZoneSystem>();
		return new GameObject("BepInEx_Manager").AddComponent<WowWeaponsPlugin>();
	}

	/// <summary>
	/// The game's part, with fresh stock content: ZNetScene wakes with the stations, an upgrader
	/// station, a smelter and a stock sound with a live mixer group; then ObjectDB wakes with the
	/// stock items and two idols.
	/// </summary>
	public static (ZNetScene, ObjectDB) WakeGame()
	{
		GameObject sound = new("sfx_stock");
		sound.AddComponent<AudioSource>().outputAudioMixerGroup = new AudioMixerGroup { name = "SFX" };
		GameObject upgrader = Prefab<CraftingStation>("forge_of_potential");
		upgrader.GetComponent<CraftingStation>().m_upgrader = true;
		ZNetScene scene = Wake<ZNetScene>(s => s.m_prefabs.AddRange(new[]
		{
			Prefab<CraftingStation>("forge"), Prefab<CraftingStation>("blackforge"), Prefab<CraftingStation>("piece_magetable"),
			upgrader, Prefab<Smelter>("smelter"), sound,
		}));
		ObjectDB objectDB = Wake<ObjectDB>(db => db.m_items.AddRange(StockItems.Select(name =>
		{
			GameObject item = Prefab<ItemDrop>(name);
			item.GetComponent<ItemDrop>().m_itemData.m_shared.m_name = "$item_" + name.ToLowerInvariant();
			return item;
		})));
		return (scene, objectDB);
	}

	private static GameObject Prefab<T>(string name) where T : Component
	{
		GameObject prefab = new(name);
		prefab.AddComponent<T>();
		return prefab;
	}

	/// <summary>Fills the component before it wakes, as the game's scene does.</summary>
	private static T Wake<T>(Action<T> fill) where T : Component
	{
		GameObject gameObject = new("_" + typeof(T).Name);
		gameObject.SetActive(false);
		T component = gameObject.AddComponent<T>();
		fill(component);
		gameObject.SetActive(true);
		return component;
	}
}
