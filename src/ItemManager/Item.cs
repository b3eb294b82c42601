/*
 * Describes mod items and feeds them into the game's databases. Constructing an Item loads its
 * prefab from an embedded asset bundle through PrefabManager, which queues it for ObjectDB and
 * ZNetScene, and adds the Item to a static list. The item's stations, ingredients, amount and
 * conversions are read only when ObjectDB wakes: PrefabManager's patch then adds the prefab and
 * calls AddToObjectDB, so later field changes miss that ObjectDB. AddToObjectDB looks prefabs up
 * in ZNetScene.instance, so ZNetScene must wake first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;

#nullable enable
namespace ItemManager;

[PublicAPI]
public enum CraftingTable
{
	/// <summary>
	/// StationPrefab gives no prefab name for Inventory, so its recipe's station is looked up with
	/// null, and ZNetScene's shown lookup finds none.
	/// </summary>
	Inventory,
	Forge,
	BlackForge,
	MageTable,
}

[PublicAPI]
public enum PieceType
{
	Smelter,
	Custom,
}

[PublicAPI]
[Flags]
public enum Trader
{
	None = 0,
}

[PublicAPI]
public class Trade
{
	public Trader Trader = Trader.None;
	public uint Price;
	public uint Stack = 1;
	public string? RequiredGlobalKey;
}

[PublicAPI]
public class CraftingStationList
{
	/// <summary>
	/// Each entry becomes its own recipe named after the prefab and the table, so adding the same
	/// table twice gives two recipes with the same name.
	/// </summary>
	public readonly List<(CraftingTable Table, int Level)> Stations = new();

	/// <summary>Level is the minimum station level needed to craft.</summary>
	public void Add(CraftingTable table, int level) => Stations.Add((table, level));
}

[PublicAPI]
public class RequiredResourceList
{
	public readonly List<(string ItemName, int Amount)> Requirements = new();

	public void Add(string itemName, int amount, int quality = 0) => Requirements.Add((itemName, amount));
}

[PublicAPI]
public class LocalizeKey
{
	private static readonly List<LocalizeKey> keys = new();
	public readonly string Key;
	private string? english;

	public LocalizeKey(string key)
	{
		// The leading '$' of a token such as "$item_iron" is dropped, giving "item_iron", which is
		// the form AddWord is called with.
		Key = key.TrimStart('$');
		keys.Add(this);
	}

	/// <summary>Adds the English text to the game's Localization now, and again whenever it sets a language up.</summary>
	public LocalizeKey English(string text)
	{
		english = text;
		Localization.instance.AddWord(Key, text);
		return this;
	}

	/// <summary>
	/// This is a Harmony postfix on Localization.SetupLanguage, and Harmony fills __instance by
	/// that name. Keys whose English was never set are skipped.
	/// </summary>
	internal static void AddWords(Localization __instance)
	{
		foreach (LocalizeKey key in keys.Where(k => k.english is not null))
		{
			__instance.AddWord(key.Key, key.english!);
		}
	}
}

[PublicAPI]
public class Item
{
	internal static readonly List<Item> registeredItems = new();

	public readonly GameObject Prefab;
	public readonly LocalizeKey Name;
	public readonly LocalizeKey Description;
	public readonly CraftingStationList Crafting = new();
	public readonly RequiredResourceList RequiredItems = new();
	public readonly RequiredResourceList RequiredUpgradeItems = new();
	public readonly Trade Trade = new();
	public readonly List<ItemConversion> Conversions = new();
	public int CraftAmount = 1;
	public bool RequireOnlyOneIngredient = false;

	public Item(string assetBundleFileName, string prefabName, string folderName = "assets")
	{
		Prefab = PrefabManager.RegisterPrefab(PrefabManager.RegisterAssetBundle(assetBundleFileName, folderName), prefabName, true);
		ItemDrop.ItemData.SharedData shared = Prefab.GetComponent<ItemDrop>().m_itemData.m_shared;
		Name = new LocalizeKey(shared.m_name);
		Description = new LocalizeKey(shared.m_description);
		registeredItems.Add(this);
	}

	/// <summary>Adds a recipe for each crafting station, and the conversions into this item to their pieces.</summary>
	internal void AddToObjectDB(ObjectDB objectDB)
	{
		ItemDrop itemDrop = Prefab.GetComponent<ItemDrop>();
		foreach ((CraftingTable table, int level) in Crafting.Stations)
		{
			// ZNetScene.instance must already be set whenever Crafting has an entry, so ZNetScene
			// has to wake before ObjectDB or this throws.
			objectDB.m_recipes.Add(new Recipe
			{
				name = $"Recipe_{Prefab.name}_{table}",
				m_item = itemDrop,
				m_amount = CraftAmount,
				m_craftingStation = ZNetScene.instance.GetPrefab(StationPrefab(table))?.GetComponent<CraftingStation>(),
				m_minStationLevel = level,
				m_requireOnlyOneIngredient = RequireOnlyOneIngredient,
				m_resources = Resources(objectDB),
			});
		}

		// Inputs are found only among items already in this ObjectDB. The patch adds and processes
		// mod prefabs one at a time, so an input that is an item registered later is not found
		// yet.
		foreach (ItemConversion conversion in Conversions)
		{
			Smelter? smelter = ZNetScene.instance.GetPrefab(conversion.Piece == PieceType.Custom ? conversion.Custom : "smelter")?.GetComponent<Smelter>();
			ItemDrop? input = objectDB.GetItemPrefab(conversion.Input)?.GetComponent<ItemDrop>();
			if (smelter is null || input is null)
			{
				Debug.LogWarning($"The conversion of '{conversion.Input}' into {Prefab.name} names a piece or an item that the game lacks.");
				continue;
			}

			smelter.m_conversion.Add(new Smelter.ItemConversion { m_from = input, m_to = itemDrop });
		}
	}

	/// <summary>
	/// One requirement per ingredient: its RequiredItems amount as m_amount and its
	/// RequiredUpgradeItems amount as m_amountPerLevel. An ingredient that the game lacks is left out.
	/// </summary>
	private Piece.Requirement[] Resources(ObjectDB objectDB)
	{
		List<Piece.Requirement> requirements = new();
		// Names from both lists are merged in first-seen order. With RequiredItems Iron 10 and
		// Silver 5 and RequiredUpgradeItems Iron 4, this gives Iron 10 plus 4 per level and Silver
		// 5 plus 0 per level, because a name missing from a list sums to 0.
		foreach (string itemName in RequiredItems.Requirements.Concat(RequiredUpgradeItems.Requirements).Select(r => r.ItemName).Distinct())
		{
			ItemDrop? resource = objectDB.GetItemPrefab(itemName)?.GetComponent<ItemDrop>();
			if (resource is null)
			{
				Debug.LogWarning($"The required item '{itemName}' for {Prefab.name} does not exist.");
				continue;
			}

			requirements.Add(new Piece.Requirement
			{
				m_resItem = resource,
				m_amount = RequiredItems.Requirements.Where(r => r.ItemName == itemName).Sum(r => r.Amount),
				m_amountPerLevel = RequiredUpgradeItems.Requirements.Where(r => r.ItemName == itemName).Sum(r => r.Amount),
			});
		}

		return requirements.ToArray();
	}

	private static string? StationPrefab(CraftingTable table) => table switch
	{
		CraftingTable.Forge => "forge",
		CraftingTable.BlackForge => "blackforge",
		CraftingTable.MageTable => "piece_magetable",
		_ => null,
	};
}
