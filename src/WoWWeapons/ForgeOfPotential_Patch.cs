/*
 * Runs after ObjectDB.Awake and adds one idol requirement to each recipe whose crafted item has a
 * tier in ForgeOfPotential.IdolFor. The idol prefab is looked up by name in ObjectDB. The patch
 * logs how many recipes were changed and how many were skipped because the idol prefab was
 * missing.
 */
using HarmonyLib;
using BepInEx;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using static ItemDrop;
namespace WowWeapons
{
    [HarmonyPatch(typeof(ObjectDB), "Awake")]
    internal static class ForgeOfPotential_Patch
    {
        /// <summary>
        /// Harmony priority 0 is the lowest, so this postfix runs after any higher-priority
        /// postfixes on ObjectDB.Awake.
        /// </summary>
        [HarmonyPriority(0)]
        private static void Postfix(ObjectDB __instance)
        {
            if (__instance == null || __instance.m_items == null || __instance.m_items.Count == 0) return;
            if (__instance.m_recipes == null) return;
            int flagged = 0;
            int missingIdol = 0;
            foreach (Recipe recipe in __instance.m_recipes)
            {
                string targetPrefab = recipe?.m_item?.gameObject?.name;
                if (targetPrefab == null) continue;
                string idolPrefab = ForgeOfPotential.IdolFor(targetPrefab);
                if (idolPrefab == null) continue;
                // A recipe that already carries an upgrader resource is left alone. Because the
                // idol added below is itself flagged, running this again does not add a second
                // idol.
                if (recipe.m_resources != null && recipe.m_resources.Any(r => r != null && r.m_upgraderResource)) continue;
                ItemDrop idolDrop = __instance.GetItemPrefab(idolPrefab)?.GetComponent<ItemDrop>();
                if (idolDrop == null) { missingIdol++; continue; }
                // The amount is 1 with nothing per level, so each upgrade asks for one idol
                // whatever the target quality.
                var idolReq = new Piece.Requirement
                {
                    m_resItem = idolDrop,
                    m_amount = 1,
                    m_amountPerLevel = 0,
                    m_recover = false,
                    m_upgraderResource = true
                };
                // A recipe with null resources starts from an empty list, so its only requirement
                // becomes the idol. Otherwise the array is copied, extended and replaced.
                var resources = recipe.m_resources != null ? recipe.m_resources.ToList() : new List<Piece.Requirement>();
                resources.Add(idolReq);
                recipe.m_resources = resources.ToArray();
                flagged++;
            }
            ZLog.Log($"[ForgeOfPotential] flagged {flagged} recipes.");
            if (missingIdol > 0) ZLog.LogWarning($"[ForgeOfPotential] {missingIdol} recipes skipped - idol prefab not found in ObjectDB.");
        }
    }
}
