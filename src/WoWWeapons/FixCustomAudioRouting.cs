/*
 * Runs after ZNetScene.Awake to give a set of named custom sound prefabs the same AudioMixerGroup
 * as an existing game prefab. It scans the registered prefabs in the order GetPrefabNames returns
 * them and takes the mixer group from the first prefab whose first child AudioSource has one. It
 * then assigns that group to every AudioSource, inactive ones included, under each named prefab
 * the scene holds.
 */
using HarmonyLib;
using BepInEx;
using UnityEngine;
using UnityEngine.Audio;
using static ItemDrop;

namespace WowWeapons
{
    [HarmonyPatch(typeof(ZNetScene), "Awake")]
    internal static class FixCustomAudioRouting
    {
        /// <summary>
        /// Prefab names looked up in ZNetScene after Awake. A name that appears twice is just given
        /// the same group again, and a name with no registered prefab is skipped.
        /// </summary>
        private static readonly string[] CustomAudioPrefabs = new[]
        {
            "sfx_metal_blockedWW",
            "sfx_kromsword_swingWW",
            "Frostmourne_Slice",
            "Frostmourne1HImpact",
            "sfx_Lichcrush1",
            "sfx_LichCall1",
            "arcanemissilehit",
            "atieshmage_blastexplosion",
            "atieshmage_launch",
            "atieshwarlock_boltexplosion",
            "atieshwarlock_boltlaunch1",
            "atieshwarlock_blastexplosion1",
            "atieshwarlock_blastlaunch",
            "FangsExplosion",
            "fx_sulfuras_demolisher_hit1",
            "Hit_LightningBlueTF",
            "sfx_axe_hitWW",
            "sfx_battleaxe_hitWW",
            "sfx_battleaxe_swing_woshWW",
            "sfx_bomb_throwWW",
            "sfx_bow_fireWW",
            "sfx_club_hitWW",
            "sfx_club_swingWW",
            "sfx_kromsword_swingWW",
            "sfx_metal_blockedWW",
            "sfx_metal_shield_blockedWW",
            "sfx_rock_destroyed1",
            "sfx_shockwaveWW",
            "sfx_sword_hitWW",
            "sfx_sword_swingWW",
            "sfx_wood_blockedWW",
            "ThunderfuryExplosion",
            "WakeOfAshes",
            "WakeOfCorruptedAshes",
            "WarglaiveExplosion",
            "sfx_bow_drawWW",
            "sfx_icestaff_startWW",
            "sfx_arrow_hitWW",
            "Doomhammer_lightninghit",
            "sfx_thunderWW",
            "sfx_Lichslice1",
        };

        private static void Postfix(ZNetScene __instance)
        {
            AudioMixerGroup liveMixerGroup = null;
            string liveSourceName = null;
            string[] prefabNames = __instance.GetPrefabNames();

            foreach (string prefabName in prefabNames)
            {
                GameObject prefab = __instance.GetPrefab(prefabName);
                // Only the first AudioSource found under the prefab is checked, with inactive
                // children included in the search. If that source has no mixer group, the prefab
                // is passed over even when a later source under it has one.
                AudioSource liveSource = prefab != null
                    ? prefab.GetComponentInChildren<AudioSource>(true)
                    : null;

                if (liveSource != null && liveSource.outputAudioMixerGroup != null)
                {
                    liveMixerGroup = liveSource.outputAudioMixerGroup;
                    liveSourceName = prefabName;
                    break;
                }
            }

            // With no group found, every custom source keeps whatever routing it already had.
            if (liveMixerGroup == null)
            {
                Debug.LogWarning("[Modname] AudioMixerFix: could not find any valid live AudioMixerGroup reference.");
                return;
            }

            Debug.Log($"[Modname] AudioMixerFix: using live mixer group found on '{liveSourceName}'.");

            foreach (string customName in CustomAudioPrefabs)
            {
                GameObject customPrefab = __instance.GetPrefab(customName);
                if (customPrefab == null)
                    continue;

                foreach (AudioSource audioSource in customPrefab.GetComponentsInChildren<AudioSource>(true))
                    audioSource.outputAudioMixerGroup = liveMixerGroup;
            }
        }
    }
}
