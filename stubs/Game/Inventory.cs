// Stand-in for the game's inventory and crafting panel (global namespace), which can't be had
// here: items are kept in a list, and DoCrafting crafts or upgrades plainly.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

public class Inventory
{
	public List<ItemDrop.ItemData> m_inventory = new();

	public bool ContainsItem(ItemDrop.ItemData item) => m_inventory.Contains(item);

	public bool RemoveItem(ItemDrop.ItemData item) => m_inventory.Remove(item);

	public void RemoveItem(string name, int amount)
	{
		foreach (ItemDrop.ItemData item in m_inventory.Where(i => i.m_shared.m_name == name).ToList())
		{
			int taken = System.Math.Min(amount, item.m_stack);
			item.m_stack -= taken;
			amount -= taken;
			if (item.m_stack == 0) m_inventory.Remove(item);
		}
	}

	/// <summary>
	/// The crafter ID, crafter name, cheated, pickedUp and sort arguments are ignored here, while
	/// the game's AddItem records the crafter on the new item.
	/// </summary>
	public ItemDrop.ItemData AddItem(string name, int stack, int quality, int variant, long crafterID, string crafterName, Vector2i position, bool cheated, bool pickedUp, bool sort)
	{
		UnityEngine.GameObject prefab = ObjectDB.instance.GetItemPrefab(name);
		if (prefab == null) return null;
		ItemDrop.ItemData item = prefab.GetComponent<ItemDrop>().m_itemData.Clone();
		item.m_dropPrefab = prefab;
		item.m_stack = stack;
		item.m_quality = quality;
		item.m_variant = variant;
		item.m_gridPos = position;
		m_inventory.Add(item);
		return item;
	}

	/// <summary>The stand-in marks no item as cheated.</summary>
	public bool ItemCheated(Piece.Requirement[] requirements, int qualityLevel, bool matchQuality) => false;
}

public class InventoryGui : UnityEngine.MonoBehaviour
{
	public ItemDrop.ItemData m_craftUpgradeItem;
	public Recipe m_craftRecipe;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoCrafting(Player player)
	{
		if (m_craftRecipe == null) return;
		Inventory inventory = player.GetInventory();
		ItemDrop.ItemData upgrade = m_craftUpgradeItem;
		if (upgrade != null && !inventory.RemoveItem(upgrade)) return;
		int quality = upgrade != null ? upgrade.m_quality + 1 : 1;
		inventory.AddItem(m_craftRecipe.m_item.name, upgrade != null ? 1 : m_craftRecipe.m_amount, quality, upgrade?.m_variant ?? 0,
			player.GetPlayerID(), player.GetPlayerName(), upgrade?.m_gridPos ?? new Vector2i(-1, -1), false, false, true);
		if (!player.NoCostCheat() && !ZoneSystem.instance.GetGlobalKey(GlobalKeys.NoCraftCost))
			player.ConsumeResources(m_craftRecipe.m_resources, quality);
	}

	public void UpdateCraftingPanel(bool focusView)
	{
	}
}
