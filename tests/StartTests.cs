/*
 * Checks what the plug-in's start leaves behind: the config file's entries, the Harmony patches
 * under the plug-in's id, and the ServerSync registration of each entry.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using ServerSync;
using Xunit;

namespace WowWeapons.Tests;

[Collection("Game")]
public class StartTests
{
	[Fact]
	public void Start_WritesEveryConfigEntryAndAppliesThePatches()
	{
		// Keys are the text before " = " on each value line: 22 in all, made up of the lock, the
		// upgrade chance and 20 lifesteal percents.
		string[] keys = File.ReadAllLines(GameFixture.ConfigFile).Where(l => l.Contains(" = ")).Select(l => l[..l.IndexOf(" = ")]).ToArray();
		Assert.Equal(22, keys.Length);
		Assert.Contains("Lock Configuration", keys);
		Assert.Contains("Upgrade Success Chance %", keys);
		Assert.Equal(20, keys.Count(k => k.EndsWith("Lifesteal %")));

		MethodBase[] patched =
		{
			AccessTools.Method(typeof(ObjectDB), "Awake"), AccessTools.Method(typeof(ZNetScene), "Awake"),
			AccessTools.Method(typeof(InventoryGui), "DoCrafting"), AccessTools.Method(typeof(Character), "Damage"),
			AccessTools.Method(typeof(Player), "PlayerAttackInput"), AccessTools.Method(typeof(Humanoid), "GetAttackDrawPercentage"),
			AccessTools.Method(typeof(Humanoid), "IsDrawingBow"),
		};
		Assert.All(patched, method => Assert.Contains("Ixvozo.WowWeapons", Harmony.GetPatchInfo(method).Owners));
	}

	[Fact]
	public void Start_RegistersEveryEntryWithConfigSyncAndTagsItsDescription()
	{
		// ConfigSync is a private static field, so it is read through reflection.
		ConfigSync sync = (ConfigSync)typeof(WowWeaponsPlugin).GetField("ConfigSync", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null);
		Assert.Equal(22, sync.allConfigs.Count);
		Assert.Equal("Lock Configuration", sync.LockingConfig.Key);
		Assert.All(sync.allConfigs, entry => Assert.True(entry.SynchronizedConfig));
		// Each entry's description line must end with the " [Synced with Server]" tag, 22 in all.
		Assert.Equal(22, File.ReadAllLines(GameFixture.ConfigFile).Count(l => l.StartsWith("## ") && l.EndsWith(" [Synced with Server]")));
	}
}
