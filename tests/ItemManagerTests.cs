/*
 * Tests how ItemManager brings the plug-in's items into the example game: prefabs and recipes in
 * ObjectDB and ZNetScene, requirements built from the crafting and upgrade lists, localized names,
 * effect prefabs, the asset bundle, smelter conversions and per-language Localization instances.
 * Most tests call GameFixture.Wake first so that the game's Awake patches run against fresh stock
 * content.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using ItemManager;
using UnityEngine;
using Xunit;

namespace WowWeapons.Tests;

[Collection("Game")]
public class ItemManagerTests
{
	/// <summary>
	/// Single throws if the ingredient is missing or listed twice, which the both-lists test relies
	/// on.
	/// </summary>
	private static Piece.Requirement Requirement(string item, string ingredient) =>
		GameFixture.RecipeOf(item).m_resources.Single(r => r.m_resItem.name == ingredient);

	[Fact]
	public void Items_ReachObjectDBAndZNetSceneWithARecipeAtTheirStation()
	{
		ObjectDB objectDB = GameFixture.Wake();
		// All 50 registered items must be in both ObjectDB's items and ZNetScene's prefabs.
		Assert.Equal(50, Item.registeredItems.Count(i => objectDB.m_items.Contains(i.Prefab) && ZNetScene.instance.m_prefabs.Contains(i.Prefab)));

		Recipe recipe = GameFixture.RecipeOf("Frostmourne_TCA");
		Assert.Same(objectDB.GetItemPrefab("Frostmourne_TCA").GetComponent<ItemDrop>(), recipe.m_item);
		Assert.Same(ZNetScene.instance.GetPrefab("blackforge").GetComponent<CraftingStation>(), recipe.m_craftingStation);
		Assert.Equal((1, 1, false), (recipe.m_minStationLevel, recipe.m_amount, recipe.m_requireOnlyOneIngredient));
		// DragonTear costs 5 to craft and 0 per upgrade level; FrozenFuel costs nothing to craft
		// and 10 per level.
		Assert.Equal((5, 0), (Requirement("Frostmourne_TCA", "DragonTear").m_amount, Requirement("Frostmourne_TCA", "DragonTear").m_amountPerLevel));
		Assert.Equal((0, 10), (Requirement("Frostmourne_TCA", "FrozenFuel").m_amount, Requirement("Frostmourne_TCA", "FrozenFuel").m_amountPerLevel));
	}

	[Fact]
	public void Recipe_AnIngredientInBothListsIsOneRequirement()
	{
		GameFixture.Wake();
		Piece.Requirement flametal = Requirement("Frostmourne_TCA", "FlametalNew");
		// FlametalNew sits in both lists and becomes one requirement: 40 to craft, 10 per level.
		Assert.Equal((40, 10), (flametal.m_amount, flametal.m_amountPerLevel));
	}

	[Fact]
	public void Recipe_AnIngredientTheGameLacksIsLeftOutWithAWarning()
	{
		StringWriter output = new();
		TextWriter stdout = Console.Out;
		Console.SetOut(output);
		try
		{
			GameFixture.Wake();
		}
		finally
		{
			Console.SetOut(stdout);
		}

		// The missing YagluthDrop is logged and left out, while the other ingredients keep their
		// order, with the idol Upgrader7Weapon last.
		Assert.Contains("'YagluthDrop' for Frostmourne_TCA", output.ToString());
		Assert.Equal(new[] { "FlametalNew", "DragonTear", "FrostCore", "FrozenFuel", "Upgrader7Weapon" },
			GameFixture.RecipeOf("Frostmourne_TCA").m_resources.Select(r => r.m_resItem.name));
	}

	[Fact]
	public void Recipe_TheInventoryTableNeedsNoStation()
	{
		GameFixture.Wake();
		Assert.Null(GameFixture.RecipeOf("Shalamayne_TCA").m_craftingStation);
		Assert.True(GameFixture.RecipeOf("ShallatorEllemayne_TCA").m_requireOnlyOneIngredient);
	}

	[Fact]
	public void Localization_ItemNamesStayWhenTheGameSetsALanguageUpAgain()
	{
		// SetupLanguage runs again here to check that the item texts survive it.
		Localization.instance.SetupLanguage("English");
		ItemDrop.ItemData.SharedData shared = Item.registeredItems.Single(i => i.Prefab.name == "Frostmourne_TCA").Prefab.GetComponent<ItemDrop>().m_itemData.m_shared;
		Assert.Equal("Frostmourne", Localization.instance.Localize(shared.m_name));
		Assert.StartsWith("Pale blue runes", Localization.instance.Localize(shared.m_description));
	}

	[Fact]
	public void Prefabs_AnEffectGoesIntoZNetSceneOnlyAndTheBundleLoadsOnce()
	{
		ObjectDB objectDB = GameFixture.Wake();
		Assert.NotNull(ZNetScene.instance.GetPrefab("Frostmourne_hit"));
		Assert.Null(objectDB.GetItemPrefab("Frostmourne_hit"));
		// Registering with and without the folder name gives the same bundle object, so the bundle
		// is loaded once.
		Assert.Same(PrefabManager.RegisterAssetBundle("wowweapons", "assets"), PrefabManager.RegisterAssetBundle("wowweapons"));
	}

	[Fact]
	public void Conversion_ReachesTheSmelterOfItsPiece()
	{
		Item frostmourne = Item.registeredItems.Single(i => i.Prefab.name == "Frostmourne_TCA");
		// Both conversions, one by piece type and one by custom prefab name, are added before Wake
		// so that Wake applies them, and both must reach the same smelter in order.
		_ = new ItemConversion(frostmourne) { Input = "Iron", Piece = PieceType.Smelter };
		_ = new ItemConversion(frostmourne) { Input = "Silver", Custom = "smelter" };
		ObjectDB objectDB = GameFixture.Wake();

		Smelter smelter = ZNetScene.instance.GetPrefab("smelter").GetComponent<Smelter>();
		Assert.Equal(new[] { "Iron", "Silver" }, smelter.m_conversion.Select(c => c.m_from.name));
		Assert.All(smelter.m_conversion, c => Assert.Same(objectDB.GetItemPrefab("Frostmourne_TCA").GetComponent<ItemDrop>(), c.m_to));
	}

	[Fact]
	public void ForLanguage_GivesTheGamesInstanceAndANewOneForAnotherLanguage()
	{
		Localization.instance.SetupLanguage("English");
		// The current language, named or left out, gives Localization.instance; another language
		// gets a new instance that is reused on the next call.
		Assert.Same(Localization.instance, LocalizationHelpers.ForLanguage("English"));
		Assert.Same(Localization.instance, LocalizationHelpers.ForLanguage());

		Localization german = LocalizationHelpers.ForLanguage("German");
		Assert.NotSame(Localization.instance, german);
		Assert.Same(german, LocalizationHelpers.ForLanguage("German"));
		Assert.Equal("Frostmourne", german.Localize("$item_frostmourne_tca"));
	}
}
