/*
 * Tests the forge patch on InventoryGui.DoCrafting: on forge_of_potential a tiered item's upgrade
 * is rolled against the configured success chance, and a failed roll still charges the cost.
 * Upgrade builds a player with 50 FlametalNew, 50 FrozenFuel and 2 Upgrader7Weapon idols, puts the
 * item at quality 1 in slot (2, 3), and aims the GUI at its recipe and station; a chance of 0 or
 * 100 fixes the roll.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace WowWeapons.Tests;

[Collection("Game")]
public class ForgeTests
{
	private static (Player, InventoryGui) Upgrade(string item = "Frostmourne_TCA", string station = "forge_of_potential")
	{
		GameFixture.Wake();
		Player player = GameFixture.NewPlayer(("FlametalNew", 50), ("FrozenFuel", 50), ("Upgrader7Weapon", 2));
		InventoryGui gui = new GameObject("InventoryGui").AddComponent<InventoryGui>();
		gui.m_craftUpgradeItem = player.GetInventory().AddItem(item, 1, 1, 0, 0L, "", new Vector2i(2, 3), false, false, true);
		gui.m_craftRecipe = GameFixture.RecipeOf(item);
		player.m_currentStation = ZNetScene.instance.GetPrefab(station).GetComponent<CraftingStation>();
		return (player, gui);
	}

	private static (int quality, int x, int y) Crafted(Player player, string item = "Frostmourne_TCA")
	{
		// Single throws unless exactly one stack of the item is left, so a lost or duplicated item
		// fails here.
		ItemDrop.ItemData crafted = player.GetInventory().m_inventory.Single(i => i.m_dropPrefab.name == item);
		return (crafted.m_quality, crafted.m_gridPos.x, crafted.m_gridPos.y);
	}

	[Fact]
	public void Idols_AreAddedOnceToEachTieredRecipeWhoseIdolTheGameHolds()
	{
		GameFixture.Wake();
		// Each listed recipe must hold exactly one upgrader requirement: its idol, amount 1, 0 per
		// level, m_recover false.
		foreach ((string item, string idol) in new[] { ("ShadowsEdge_TCA", "Upgrader5Weapon"), ("WarglaiveRight_TCA", "Upgrader7Weapon"), ("Frostmourne_TCA", "Upgrader7Weapon") })
		{
			Piece.Requirement requirement = GameFixture.RecipeOf(item).m_resources.Single(r => r.m_upgraderResource);
			Assert.Equal((idol, 1, 0, false), (requirement.m_resItem.name, requirement.m_amount, requirement.m_amountPerLevel, requirement.m_recover));
		}

		// Running ObjectDB.Awake again must not add a second idol, and Thunderfury_TCA gets none.
		ObjectDB.instance.Awake();
		Assert.Single(GameFixture.RecipeOf("Frostmourne_TCA").m_resources, r => r.m_upgraderResource);
		Assert.DoesNotContain(GameFixture.RecipeOf("Thunderfury_TCA").m_resources, r => r.m_upgraderResource);
	}

	[Fact]
	public void ForgeRoll_SuccessRaisesTheQualityInTheSameSlotAndChargesTheIdol()
	{
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 100f;
		(Player player, InventoryGui gui) = Upgrade();
		gui.DoCrafting(player);
		Assert.Equal((2, 2, 3), Crafted(player));
		// Going from quality 1 to 2 takes the per-level 10 FlametalNew and 10 FrozenFuel (50 to
		// 40) and 1 idol (2 to 1), although the idol's per-level amount is 0.
		Assert.Equal((40, 40, 1), (GameFixture.Count(player, "FlametalNew"), GameFixture.Count(player, "FrozenFuel"), GameFixture.Count(player, "Upgrader7Weapon")));
	}

	[Fact]
	public void ForgeRoll_FailureKeepsTheItemAndStillCharges()
	{
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 0f;
		(Player player, InventoryGui gui) = Upgrade();
		gui.DoCrafting(player);
		// A failed roll keeps quality 1 in the same slot but takes the same 10, 10 and 1.
		Assert.Equal((1, 2, 3), Crafted(player));
		Assert.Equal((40, 40, 1), (GameFixture.Count(player, "FlametalNew"), GameFixture.Count(player, "FrozenFuel"), GameFixture.Count(player, "Upgrader7Weapon")));
	}

	[Fact]
	public void ForgeRoll_FreeCraftingTakesNothing()
	{
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 100f;
		(Player player, InventoryGui gui) = Upgrade();
		// The NoCraftCost global key is removed in finally so that it cannot reach later tests;
		// while it is set, the upgrade succeeds and nothing is taken.
		ZoneSystem.instance.m_globalKeys.Add(GlobalKeys.NoCraftCost);
		try
		{
			gui.DoCrafting(player);
		}
		finally
		{
			ZoneSystem.instance.m_globalKeys.Remove(GlobalKeys.NoCraftCost);
		}

		Assert.Equal((2, 2, 3), Crafted(player));
		Assert.Equal((50, 2), (GameFixture.Count(player, "FlametalNew"), GameFixture.Count(player, "Upgrader7Weapon")));
	}

	[Fact]
	public void ForgeRoll_AnotherStationOrAnUntieredItemCraftsTheGamesWay()
	{
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 0f;
		(Player player, InventoryGui gui) = Upgrade(station: "blackforge");
		gui.DoCrafting(player);
		Assert.Equal((2, 2, 3), Crafted(player));

		(player, gui) = Upgrade("ShalamayneUnited_TCA");
		gui.DoCrafting(player);
		Assert.Equal((2, 2, 3), Crafted(player, "ShalamayneUnited_TCA"));
	}

	[Fact]
	public void ForgeRoll_AnItemNoLongerInTheInventoryCraftsNothing()
	{
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 100f;
		(Player player, InventoryGui gui) = Upgrade();
		player.GetInventory().RemoveItem(gui.m_craftUpgradeItem);
		gui.DoCrafting(player);
		Assert.Equal(0, GameFixture.Count(player, "Frostmourne_TCA"));
		Assert.Equal((50, 2), (GameFixture.Count(player, "FlametalNew"), GameFixture.Count(player, "Upgrader7Weapon")));
	}

	[Fact]
	public void ForgeRoll_AnUpgradeWhoseResourcesAreGoneIsNeitherRolledNorCharged()
	{
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 100f;
		(Player player, InventoryGui gui) = Upgrade();
		// With the idols gone the upgrade cannot be paid, so the item stays at quality 1 and the
		// other resources stay at 50.
		player.GetInventory().m_inventory.RemoveAll(i => i.m_dropPrefab.name == "Upgrader7Weapon");
		gui.DoCrafting(player);
		Assert.Equal((1, 2, 3), Crafted(player));
		Assert.Equal((50, 50), (GameFixture.Count(player, "FlametalNew"), GameFixture.Count(player, "FrozenFuel")));
	}
}
