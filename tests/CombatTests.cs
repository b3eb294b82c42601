/*
 * Drives the plug-in's combat patches through a Player in the example game: lifesteal on a damage
 * hit, bow drawing frame by frame through PlayerAttackInput, and routing of the custom sound
 * prefabs to a live mixer group. Wield makes a fresh local player, Frames sets the
 * secondary-attack hold flag and runs 0.02 s input frames, and HitFrom damages a separate target
 * and reads the player's health.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

namespace WowWeapons.Tests;

[Collection("Game")]
public class CombatTests
{
	/// <summary>
	/// Health starts at 50 so that a heal shows as a rise above 50; one input frame runs before the
	/// first inventory item becomes the right-hand item.
	/// </summary>
	private static Player Wield(string weapon)
	{
		GameFixture.Wake();
		Player player = GameFixture.NewPlayer((weapon, 1));
		player.m_health = 50f;
		Player.m_localPlayer = player;
		player.PlayerAttackInput(0.02f);
		player.m_rightItem = player.GetInventory().m_inventory[0];
		return player;
	}

	private static void Frames(Player player, bool hold, int frames = 1)
	{
		player.m_secondaryAttackHold = hold;
		for (int i = 0; i < frames; i++) player.PlayerAttackInput(0.02f);
	}

	private static float HitFrom(Player player, Character attacker)
	{
		// The hit lands on a new Character, not on the player, so any change in the player's
		// health comes from the attacker's side of Damage.
		new GameObject("Target").AddComponent<Character>().Damage(new HitData { m_attacker = attacker, m_damage = 100f });
		return player.m_health;
	}

	[Fact]
	public void Lifesteal_HealsTheLocalPlayerByTheWeaponsPercentOfTheHit()
	{
		WowWeaponsPlugin.frostmourneLifestealPercent.Value = 3f;
		Player player = Wield("Frostmourne_TCA");
		// 3% of the 100-point hit is 3, so health goes from 50 to 53.
		Assert.Equal(53f, HitFrom(player, player), 3);
	}

	[Fact]
	public void Lifesteal_HealsNothingForAnotherAttackerAnUnlistedWeaponOrZeroPercent()
	{
		Player player = Wield("Frostmourne_TCA");
		// A different attacker, a percent of 0 and a weapon with no lifesteal entry must each
		// leave health at 50; the percent goes back to 3 before the last case so that only the
		// weapon differs.
		Assert.Equal(50f, HitFrom(player, new GameObject("Other").AddComponent<Character>()));
		WowWeaponsPlugin.frostmourneLifestealPercent.Value = 0f;
		Assert.Equal(50f, HitFrom(player, player));
		WowWeaponsPlugin.frostmourneLifestealPercent.Value = 3f;
		player = Wield("LV_TCA");
		Assert.Equal(50f, HitFrom(player, player));
	}

	[Fact]
	public void BowDraw_HoldingDrawsAndReleasingFiresTheSecondaryAttackAtTheDrawnCharge()
	{
		Player player = Wield("Deathwhisper_TCA");
		// A release frame comes first, since a draw starts only once the button has been seen up.
		Frames(player, false);
		// Ten held 0.02 s frames give a draw of 0.2, also in the animator's drawpercent float, and
		// leave 98 stamina.
		Frames(player, true, 10);
		Assert.True(player.IsDrawingBow());
		Assert.Equal(0.2f, player.GetAttackDrawPercentage(), 3);
		Assert.True(player.m_zanim.m_bools["bow_aim"]);
		Assert.Equal(0.2f, player.m_zanim.m_floats["drawpercent"], 3);
		Assert.Equal(98f, player.m_stamina, 3);

		// Releasing fires the weapon's secondary attack at the 0.2 reached and ends the aim pose.
		Frames(player, false);
		Assert.Same(player.GetCurrentWeapon().m_shared.m_secondaryAttack, player.m_currentAttack);
		Assert.Equal(0.2f, player.m_attackDrawPercentage, 3);
		Assert.False(player.m_zanim.m_bools["bow_aim"]);
		Assert.False(player.IsDrawingBow());
	}

	[Fact]
	public void BowDraw_BlockingCancelsAndTheButtonMustBeReleasedBeforeANewDraw()
	{
		Player player = Wield("Thoridal_TCA");
		Frames(player, false);
		Frames(player, true, 5);
		player.m_blocking = true;
		Frames(player, true);
		Assert.False(player.IsDrawingBow());
		Assert.False(player.m_zanim.m_bools["bow_aim"]);

		player.m_blocking = false;
		// Holding again without a release does not restart the cancelled draw, and the release
		// that follows fires nothing.
		Frames(player, true, 5);
		Assert.False(player.IsDrawingBow());
		Frames(player, false);
		Assert.Null(player.m_currentAttack);
		Frames(player, true, 5);
		Assert.True(player.IsDrawingBow());
	}

	[Fact]
	public void BowDraw_LeavesAnyOtherWeaponToTheGame()
	{
		Player player = Wield("Frostmourne_TCA");
		Frames(player, false);
		Frames(player, true, 10);
		// For a weapon other than the bows, holding neither draws nor costs stamina, and releasing
		// starts no attack.
		Assert.False(player.IsDrawingBow());
		Assert.Equal(0f, player.GetAttackDrawPercentage());
		Frames(player, false);
		Assert.Null(player.m_currentAttack);
		Assert.Equal(100f, player.m_stamina);
	}

	[Fact]
	public void AudioRouting_GivesEverySourceUnderTheCustomSoundsTheFirstLiveMixerGroup()
	{
		// An inactive child with its own AudioSource is hung under the bundle's draw-sound prefab
		// before the game wakes, so the inactive source must be routed too; two sources are
		// expected under the prefab, this one included.
		GameObject child = new("inactive child");
		child.AddComponent<AudioSource>();
		child.SetActive(false);
		child.transform.SetParent(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons").LoadAsset<GameObject>("sfx_bow_drawWW").transform);
		Program.WakeGame();

		AudioMixerGroup live = ZNetScene.instance.GetPrefab("sfx_stock").GetComponent<AudioSource>().outputAudioMixerGroup;
		AudioSource[] custom = ZNetScene.instance.GetPrefab("sfx_bow_drawWW").GetComponentsInChildren<AudioSource>(true);
		Assert.Equal(2, custom.Length);
		Assert.All(custom.Concat(ZNetScene.instance.GetPrefab("sfx_thunderWW").GetComponentsInChildren<AudioSource>(true)),
			source => Assert.Same(live, source.outputAudioMixerGroup));
	}

	[Fact]
	public void AudioRouting_LeavesTheSoundsAsTheyWereWithoutALiveMixerGroup()
	{
		Program.WakeGame();
		// Clears every non-stock source, then adds a ZNetScene directly, whose Awake the stub runs
		// on AddComponent; that Awake is expected to find no live group and leave the sources
		// null.
		AudioSource[] sources = ZNetScene.instance.m_prefabs.Where(p => p.name != "sfx_stock").SelectMany(p => p.GetComponentsInChildren<AudioSource>(true)).ToArray();
		foreach (AudioSource source in sources) source.outputAudioMixerGroup = null;
		new GameObject("_ZNetScene").AddComponent<ZNetScene>();
		Assert.All(sources, source => Assert.Null(source.outputAudioMixerGroup));
	}
}
