/*
 * Shared setup for the test classes of the "Game" collection, which xUnit builds once and shares;
 * parallel runs are turned off for the whole assembly because the plug-in and the example game
 * keep static state.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using WowWeapons;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WowWeapons.Tests;

/// <summary>Starts the plug-in once per test run, as the example starts it: its state is static.</summary>
public class GameFixture
{
	/// <summary>
	/// A fresh GUID folder under the temp path keeps each run's config file apart from earlier
	/// runs.
	/// </summary>
	public static readonly string ConfigFolder = Path.Combine(Path.GetTempPath(), "WowWeapons-tests-" + Guid.NewGuid().ToString("N"));
	public static readonly string ConfigFile = Path.Combine(ConfigFolder, "Ixvozo.WowWeapons.cfg");
	public static WowWeaponsPlugin Plugin;

	public GameFixture() => Plugin = Program.Start(ConfigFolder);

	/// <summary>Wakes a fresh ZNetScene and ObjectDB with the example's stock content.</summary>
	public static ObjectDB Wake() => Program.WakeGame().Item2;

	public static Recipe RecipeOf(string prefab) => ObjectDB.instance.m_recipes.Single(r => r.m_item.name == prefab);

	public static Player NewPlayer(params (string name, int amount)[] items)
	{
		Player player = new GameObject("Tester").AddComponent<Player>();
		foreach ((string name, int amount) in items)
			player.GetInventory().AddItem(name, amount, 1, 0, 0L, "", new Vector2i(0, 0), false, false, true);
		return player;
	}

	/// <summary>
	/// Sums the stack sizes over every stack of the prefab, giving 0 when there is none.
	/// </summary>
	public static int Count(Player player, string prefab) =>
		player.GetInventory().m_inventory.Where(i => i.m_dropPrefab.name == prefab).Sum(i => i.m_stack);
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
