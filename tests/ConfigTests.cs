/*
 * Checks the plug-in's config file handling while it runs: a hand edit is reloaded and clamped, an
 * unparsable file is logged and ignored, and destroying the plug-in saves the values. Edited
 * rewrites one "key = value" line, Eventually polls for the result, and Restore brackets each
 * test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace WowWeapons.Tests;

[Collection("Game")]
public class ConfigTests
{
	/// <summary>
	/// Polls every 50 ms for up to ten seconds, then checks once more, so a late change still
	/// counts.
	/// </summary>
	private static bool Eventually(Func<bool> condition)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(10)) Thread.Sleep(50);
		return condition();
	}

	private static string Edited(string key, string value)
	{
		string[] lines = File.ReadAllLines(GameFixture.ConfigFile);
		// If no line starts with the key, FindIndex gives -1 and the next line throws.
		int line = Array.FindIndex(lines, l => l.StartsWith(key + " = "));
		lines[line] = key + " = " + value;
		return string.Join(Environment.NewLine, lines);
	}

	/// <summary>
	/// Lets the watcher's reloads of the test's edits run out, then puts the values and the file
	/// back, and lets the reloads of that run out too, so that no reload reaches another test.
	/// </summary>
	private static void Restore()
	{
		Thread.Sleep(300);
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 80f;
		WowWeaponsPlugin.frostmourneLifestealPercent.Value = 3f;
		GameFixture.Plugin.Config.Save();
		Thread.Sleep(300);
	}

	[Fact]
	public void HandEdit_IsReloadedWhileRunningAndHeldToItsRange()
	{
		Restore();
		// The watcher keeps running through a garbage collection.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		File.WriteAllText(GameFixture.ConfigFile, Edited("Upgrade Success Chance %", "150"));
		File.WriteAllText(GameFixture.ConfigFile, Edited("Frostmourne Lifesteal %", "7.5"));
		// 150 lies above the 0 to 100 range and is held to 100; both edits, written back to back,
		// must show.
		Assert.True(Eventually(() => WowWeaponsPlugin.frostmourneLifestealPercent.Value == 7.5f && WowWeaponsPlugin.forgeUpgradeSuccessChance.Value == 100f));
		Restore();
	}

	[Fact]
	public void UnreadableFile_IsLoggedAndTheOldValuesStay()
	{
		Restore();
		StringWriter output = new();
		TextWriter stdout = Console.Out;
		Console.SetOut(output);
		try
		{
			File.WriteAllText(GameFixture.ConfigFile, Edited("Frostmourne Lifesteal %", "9") + Environment.NewLine + "a line with no value" + Environment.NewLine);
			// The stray line makes the whole load fail, so the valid 9 written with it is not
			// taken either.
			Assert.True(Eventually(() => output.ToString().Contains("There was an issue loading your Ixvozo.WowWeapons.cfg")));
		}
		finally
		{
			Console.SetOut(stdout);
		}

		Assert.Equal(3f, WowWeaponsPlugin.frostmourneLifestealPercent.Value);
		Restore();
	}

	[Fact]
	public void OnDestroy_SavesTheCurrentValues()
	{
		WowWeaponsPlugin.forgeUpgradeSuccessChance.Value = 42f;
		// The stub's Destroy runs OnDestroy at once, so the file can be read right after.
		UnityEngine.Object.Destroy(GameFixture.Plugin.gameObject);
		Assert.Contains("Upgrade Success Chance % = 42", File.ReadAllText(GameFixture.ConfigFile));
		Restore();
	}
}
