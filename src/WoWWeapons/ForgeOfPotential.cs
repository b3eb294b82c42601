using System;
using HarmonyLib;
using BepInEx;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using static ItemDrop;

namespace WowWeapons
{
    // Tier tables for the Forge of Potential.
    //
    // Every upgradeable weapon or armor prefab belongs to a tier. The idol needed to upgrade it is named
    // "Upgrader<tier>Weapon" or "Upgrader<tier>Armor"; it is added to the item's recipe as a resource
    // flagged m_upgraderResource (see ForgeOfPotential_Patch).


    /// <summary>
    /// Maps upgradeable prefabs to the idol prefab the Forge of Potential requires for them.
    /// </summary>
    internal static class ForgeOfPotential
    {
        /// <summary>Returns the idol prefab name for the given item prefab, or null if it has no tier.</summary>
        internal static string IdolFor(string prefabName)
        {
            // Null or empty names, such as an item with no drop prefab, have no tier.
            if (string.IsNullOrEmpty(prefabName)) return null;

            // Weapons are checked before armor, so a name listed in both tables resolves to the
            // weapon idol.
            foreach (KeyValuePair<int, HashSet<string>> tier in Weapons)
            {
                // Tier 3 gives "Upgrader3Weapon". That prefab has to exist in ObjectDB, otherwise
                // the recipe injector skips the item.
                if (tier.Value.Contains(prefabName)) return "Upgrader" + tier.Key + "Weapon";
            }

            foreach (KeyValuePair<int, HashSet<string>> tier in Armor)
            {
                if (tier.Value.Contains(prefabName)) return "Upgrader" + tier.Key + "Armor";
            }

            return null;
        }

        /// <summary>tier -> set of weapon prefab names that belong in that tier</summary>
        internal static readonly Dictionary<int, HashSet<string>> Weapons = new Dictionary<int, HashSet<string>>
        {
            { 0, new HashSet<string>() },

            { 1, new HashSet<string> { "AR_TCA", "DSC_TCA", "DTG_TCA", "DraconianDeflector_TCA" } },

            { 2, new HashSet<string> { "BRE_TCA", "QS_TCA", "Ironfoe_TCA" } },

            { 3, new HashSet<string> { "Ashkandi_TCA", "CTS_TCA", "DCE_TCA",
                "LV_TCA", "PB_TCA", "PBDW_TCA" } },

            { 4, new HashSet<string> { "Ellemayne_TCA", "GMCM_TCA", "HWGS_TCA", "Shallator_TCA" } },

            { 5, new HashSet<string> { "BlackBow_TCA", "Doomhammer_TCA", "Gorehowl_TCA",
                "Gressil_TCA", "Kingsfall_TCA", "KingsfallAnarchy_TCA",
                "MoM_TCA", "ShadowsEdge_TCA", "FoD_TCA", "THC_TCA" } },

            { 6, new HashSet<string> { "Thunderfury_TCA", "Sulfuras_TCA", "AtieshMage_TCA",
                "AtieshWarlock_TCA", "Bulwark_TCA", "ValajarAxes_TCA", "Fangs_TCA",
                "CorruptedAshbringer_TCA", "Shalamayne_TCA", "ShallatorEllemayne_TCA",
                "Deathwhisper_TCA" } },

            { 7, new HashSet<string> { "Frostmourne_TCA", "Frostmourne1H_TCA", "BladesoftheFallenPrince_TCA",
                "Shadowmourne_TCA", "Rimebringer_TCA", "Ashbringer_TCA", "Thoridal_TCA",
                "Warglaives_TCA", "WarglaiveRight_TCA", "WarglaiveLeft_TCA", "AegisofDamnation_TCA" } },
        };

        /// <summary>tier -> set of armor prefab names that belong in that tier</summary>
        internal static readonly Dictionary<int, HashSet<string>> Armor = new Dictionary<int, HashSet<string>>
        {
            { 0, new HashSet<string>() },
            { 1, new HashSet<string>() },
            { 2, new HashSet<string>() },
            { 3, new HashSet<string>() },
            { 4, new HashSet<string>() },
            { 5, new HashSet<string>() },
            { 6, new HashSet<string>() },
            { 7, new HashSet<string>() },
        };
    }
}
