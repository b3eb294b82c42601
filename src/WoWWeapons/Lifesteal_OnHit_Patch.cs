/*
 * Heals the local player by a configured percentage of the damage in each hit they deal with one
 * of a fixed set of weapons. A Harmony postfix on Character.Damage checks that the local player
 * exists, is alive and is the hit's attacker. It then picks the percentage for the held weapon by
 * its drop prefab name from the plugin's config entries and calls Heal with the result. Weapons
 * not named in the switch, and percentages of zero or less, heal nothing.
 */
using System;
using HarmonyLib;
using BepInEx;
using UnityEngine;
using System.Linq;
using static ItemDrop;

namespace WowWeapons
{
    [HarmonyPatch]
    class Lifesteal_OnHit_Patch
    {
        [HarmonyPostfix]
        [HarmonyPatch(typeof(Character), nameof(Character.Damage))]
        private static void Lifesteal_Postfix(HitData hit)
        {
            // The attacker is always taken to be the local player. Healing happens only for hits
            // whose attacker is this client's player, whatever Character is being damaged.
            Player attacker = Player.m_localPlayer;
            if (attacker == null || attacker.IsDead())
            {
                return;
            }

            if (hit.GetAttacker() != attacker)
            {
                return;
            }

            // The weapon is read when Damage runs, from the player's current weapon rather than
            // from the hit itself, so the percentage follows whatever is equipped at that moment.
            ItemDrop.ItemData weapon = attacker.GetCurrentWeapon();
            GameObject weaponDropPrefab = weapon?.m_dropPrefab;
            // A missing weapon, or one without a drop prefab, stops here because the switch needs
            // the prefab's name.
            if (weaponDropPrefab == null) { return; }

            float lifestealPercent;
            // Each case reads its config entry's Value on every hit, so a changed setting applies
            // from the next hit on.
            switch (weaponDropPrefab.name)
            {
                case "Frostmourne_TCA":
                    lifestealPercent = WowWeaponsPlugin.frostmourneLifestealPercent.Value;
                    break;
                case "Frostmourne1H_TCA":
                    lifestealPercent = WowWeaponsPlugin.frostmourneOneHandLifestealPercent.Value;
                    break;
                case "BladesoftheFallenPrince_TCA":
                    lifestealPercent = WowWeaponsPlugin.bladesOfTheFallenPrinceLifestealPercent.Value;
                    break;
                case "Shadowmourne_TCA":
                    lifestealPercent = WowWeaponsPlugin.shadowmourneLifestealPercent.Value;
                    break;
                case "ShadowsEdge_TCA":
                    lifestealPercent = WowWeaponsPlugin.shadowsEdgeLifestealPercent.Value;
                    break;
                case "Rimebringer_TCA":
                    lifestealPercent = WowWeaponsPlugin.rimebringerLifestealPercent.Value;
                    break;
                case "Ashbringer_TCA":
                    lifestealPercent = WowWeaponsPlugin.ashbringerLifestealPercent.Value;
                    break;
                case "CorruptedAshbringer_TCA":
                    lifestealPercent = WowWeaponsPlugin.corruptedAshbringerLifestealPercent.Value;
                    break;
                case "WarglaiveRight_TCA":
                    lifestealPercent = WowWeaponsPlugin.warglaiveRightLifestealPercent.Value;
                    break;
                case "WarglaiveLeft_TCA":
                    lifestealPercent = WowWeaponsPlugin.warglaiveLeftLifestealPercent.Value;
                    break;
                case "Shalamayne_TCA":
                    lifestealPercent = WowWeaponsPlugin.shalamayneLifestealPercent.Value;
                    break;
                case "ShalamayneUnited_TCA":
                    lifestealPercent = WowWeaponsPlugin.shalamayneUnitedLifestealPercent.Value;
                    break;
                case "ShallatorEllemayne_TCA":
                    lifestealPercent = WowWeaponsPlugin.shallatorEllemayneLifestealPercent.Value;
                    break;
                case "Doomhammer_TCA":
                    lifestealPercent = WowWeaponsPlugin.doomhammerLifestealPercent.Value;
                    break;
                case "Gorehowl_TCA":
                    lifestealPercent = WowWeaponsPlugin.gorehowlLifestealPercent.Value;
                    break;
                case "Thunderfury_TCA":
                    lifestealPercent = WowWeaponsPlugin.thunderfuryLifestealPercent.Value;
                    break;
                case "Sulfuras_TCA":
                    lifestealPercent = WowWeaponsPlugin.sulfurasLifestealPercent.Value;
                    break;
                case "Warglaives_TCA":
                    lifestealPercent = WowWeaponsPlugin.warglaivesLifestealPercent.Value;
                    break;
                case "Fangs_TCA":
                    lifestealPercent = WowWeaponsPlugin.fangsLifestealPercent.Value;
                    break;
                case "ValajarAxes_TCA":
                    lifestealPercent = WowWeaponsPlugin.valajaraxesLifestealPercent.Value;
                    break;
                default:
                    return;
            }

            if (lifestealPercent <= 0f) { return; }

            // Example: a hit totalling 40 damage at 10 percent gives 40 × 0.1 = 4 HP. Max turns a
            // negative product from a negative total into a heal of 0.
            float recoveredHp = System.Math.Max(0f, hit.GetTotalDamage() * (lifestealPercent / 100f));

                attacker.Heal(recoveredHp, showText: true);
        }
    }

}
