using System;
using HarmonyLib;
using BepInEx;
using UnityEngine;
using System.IO;
using static ItemDrop;

namespace WowWeapons
{
    // Patches InventoryGui.DoCrafting. If the current station is an upgrader (the Forge of Potential) and the
    // item in the upgrade slot has an idol tier, the upgrade becomes a chance roll instead of a certain upgrade.
    //
    // On success the item comes back one quality level higher, on failure it comes back unchanged. Either way
    // the recipe's resources, the idol included, are consumed unless crafting is free.

    [HarmonyPatch(typeof(InventoryGui), "DoCrafting")]
    internal static class ForgeOfPotential_ChanceRoll_Patch
    {
        // Fires before the vanilla DoCrafting. Returns true to let vanilla craft
        // normally (non-idol items OR no Forge of Potential at the bench), false
        // to swallow the call after handling our own chance-roll crafting path
        // and HALT vanilla crafting
        [HarmonyPrefix]
        private static bool Prefix(InventoryGui __instance, Player player)
        {
            // Only an upgrader station takes the chance-roll path; every other bench keeps vanilla
            // crafting.
            CraftingStation forge = player.GetCurrentCraftingStation();
            if (forge == null || !forge.m_upgrader)
            {
                return true; // non-Forge upgrade, vanilla 
            }

            ItemDrop.ItemData item = __instance.m_craftUpgradeItem;
            if (item == null)
            {
                return true; // vanilla has no item in the upgrade slot
            }

            // Tier lookup is by drop prefab name, so an item without a drop prefab falls through
            // to vanilla.
            string weaponPrefab = item.m_dropPrefab != null ? item.m_dropPrefab.name : null;
            string idolPrefab = ForgeOfPotential.IdolFor(weaponPrefab);
            if (idolPrefab == null)
            {
                return true; // this mod has no chance-roll tier for this item
            }

            Recipe recipe = __instance.m_craftRecipe;
            if (recipe == null || recipe.m_item == null)
            {
                return true;
            }

            Inventory inventory = player.GetInventory();
            // Returning false here also blocks vanilla, so an item missing from the inventory is
            // neither crafted nor charged for.
            if (!inventory.ContainsItem(item))
            {
                return false;
            }

            // Captured before the item is removed, because the values are needed to rebuild it in
            // the same grid slot.
            bool freeCrafting = player.NoCostCheat() || ZoneSystem.instance.GetGlobalKey(GlobalKeys.NoCraftCost);
            int currentQuality = item.m_quality;
            int upgradedQuality = currentQuality + 1;
            int variant = item.m_variant;
            Vector2i gridPos = item.m_gridPos;
            long crafterId = player.GetPlayerID();
            string crafterName = player.GetPlayerName();
            bool cheated = inventory.ItemCheated(recipe.m_resources, -1, true) || player.NoCostCheat();
            // As vanilla does, an upgrade whose resources are no longer all in the inventory is
            // neither rolled nor charged.
            if (!freeCrafting && !player.HaveRequirements(recipe, false, upgradedQuality))
            {
                return false;
            }

            // Unequip first so the player holds no reference to an item that is about to leave the
            // inventory.
            player.UnequipItem(item, true);
            inventory.RemoveItem(item);

            string itemPrefabName = recipe.m_item.gameObject.name;
            // Both branches rebuild the item from the recipe prefab with the same variant, crafter
            // and slot, so only the quality differs.
            if (RollUpgradeSuccess())
            {
                inventory.AddItem(itemPrefabName, 1, upgradedQuality, variant, crafterId, crafterName, gridPos, cheated, false, true);
                player.Message(MessageHud.MessageType.Center,
                    string.Format("Upgrade succeeded! {0} is now level {1}.", item.m_shared.m_name, upgradedQuality));
            }
            else
            {
                inventory.AddItem(itemPrefabName, 1, currentQuality, variant, crafterId, crafterName, gridPos, cheated, false, true);
                player.Message(MessageHud.MessageType.Center,
                    "The forge rejects your offering... the idol is consumed, but your item is unaffected.");
            }

            // Resources are charged at the upgraded quality even on failure, so a failed roll
            // costs exactly what a success would.
            if (!freeCrafting)
            {
                player.ConsumeResources(recipe.m_resources, upgradedQuality, -1, 1);
            }

            __instance.UpdateCraftingPanel(false);
            forge.m_craftItemDoneEffects.Create(player.transform.position, Quaternion.identity, null, 1f, -1, default(ZDOID));
            return false;
        }
        private static bool RollUpgradeSuccess()
        {
            // The config is treated as a percentage and clamped, so 0 never succeeds and 100
            // always does, since the roll stays below 100.
            float chance = Mathf.Clamp(WowWeaponsPlugin.forgeUpgradeSuccessChance.Value, 0f, 100f);
            float roll = UnityEngine.Random.Range(0f, 100f); // 0..99.99%
            return roll < chance;
        }
    }
}
