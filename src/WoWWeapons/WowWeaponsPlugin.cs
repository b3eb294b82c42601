/*
 * Registers a set of crafted weapons and other equipment with the game through ItemManager, plus
 * the extra prefabs they use, and exposes server-synchronized settings for per-weapon lifesteal
 * and an upgrade success chance. Awake does all setup in a fixed order: load localization, create
 * the lock setting, define each item with its recipe and, for some, a lifesteal setting, register
 * prefabs from the same asset bundle, apply the assembly's Harmony patches, then start a file
 * watcher. Each setting goes through the config helper, which binds it in the plugin's BepInEx
 * config file and hands it to ServerSync so a server can push its values to clients. The watcher
 * reloads that file when it changes on disk, and OnDestroy saves it when the plugin object goes
 * away.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using JetBrains.Annotations;
using ServerSync;
using BepInEx.Logging;
using UnityEngine;
using Paths = BepInEx.Paths;

namespace WowWeapons
{
    /// <summary>
    /// BepInEx finds and loads the plugin through this attribute, using ModGUID as its identity;
    /// the same GUID also names the config file, the Harmony instance and the ServerSync channel,
    /// so changing it detaches all three from what earlier installs stored.
    /// </summary>
    [BepInPlugin(ModGUID, ModName, ModVersion)]

    public class WowWeaponsPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Besides forming the second half of ModGUID, this name labels the log source and is the
        /// display name ServerSync shows for the synced settings.
        /// </summary>
        internal const string ModName = "WowWeapons";
        /// <summary>
        /// Passed to ServerSync as both the current and the minimum required version, so a peer
        /// reporting an older version than this one is refused when versions are compared on
        /// connect.
        /// </summary>
        internal const string ModVersion = "1.3.4";
        /// <summary>
        /// Used only as the first half of ModGUID.
        /// </summary>
        internal const string Author = "Ixvozo";
        /// <summary>
        /// The GUID is the two constants joined by a dot, so with ModName "WowWeapons" it has the
        /// form &lt;author&gt;.WowWeapons and the config file becomes
        /// &lt;author&gt;.WowWeapons.cfg.
        /// </summary>
        private const string ModGUID = Author + "." + ModName;
        /// <summary>
        /// BepInEx stores a plugin's own Config in the config folder as the GUID plus ".cfg", so
        /// this name points at the same file that Config reads and writes; the watcher filters on
        /// it.
        /// </summary>
        private static string ConfigFileName = ModGUID + ".cfg";
        /// <summary>
        /// Built by joining the folder and file name with the platform separator; ReadConfigValues
        /// checks that this exact path exists before reloading.
        /// </summary>
        private static string ConfigFileFullPath = Paths.ConfigPath + Path.DirectorySeparatorChar + ConfigFileName;
        internal static string ConnectionError = "";
        /// <summary>
        /// Created with the GUID as its Harmony id, so every patch applied through it is grouped
        /// under this plugin; Awake applies them with PatchAll.
        /// </summary>
        private readonly Harmony _harmony = new(ModGUID);
        /// <summary>
        /// Static and created when the class loads, so it can log before Awake runs; its messages
        /// are tagged with ModName.
        /// </summary>
        public static readonly ManualLogSource WowWeaponsLogger =
            BepInEx.Logging.Logger.CreateLogSource(ModName);

        /// <summary>
        /// Shared by every setting made through config(); the locking entry registered in Awake
        /// decides whether players who are not server admins can change synced values while
        /// connected.
        /// </summary>
        private static readonly ConfigSync ConfigSync = new(ModGUID)
            { DisplayName = ModName, CurrentVersion = ModVersion, MinimumRequiredVersion = ModVersion };

        /// <summary>
        /// Each lifesteal field is public and static so other classes can read the current value,
        /// which ServerSync may replace with a server's value. The null! initializer only quiets
        /// the nullable checker: the field really is null until Awake assigns it, so dereferencing
        /// it earlier throws.
        /// </summary>
        public static ConfigEntry<float> frostmourneLifestealPercent = null!;
        public static ConfigEntry<float> frostmourneOneHandLifestealPercent = null!;
        public static ConfigEntry<float> bladesOfTheFallenPrinceLifestealPercent = null!;
        public static ConfigEntry<float> shadowmourneLifestealPercent = null!;
        /// <summary>
        /// Its key in the file is "Shadows Edge Lifesteal %", without the apostrophe used in the
        /// item's display name.
        /// </summary>
        public static ConfigEntry<float> shadowsEdgeLifestealPercent = null!;
        public static ConfigEntry<float> rimebringerLifestealPercent = null!;
        public static ConfigEntry<float> ashbringerLifestealPercent    = null!;
        public static ConfigEntry<float> corruptedAshbringerLifestealPercent  = null!;
        public static ConfigEntry<float> warglaiveRightLifestealPercent  = null!;
        public static ConfigEntry<float> warglaiveLeftLifestealPercent   = null!;
        public static ConfigEntry<float> shalamayneLifestealPercent = null!;
        public static ConfigEntry<float> shalamayneUnitedLifestealPercent = null!;
        /// <summary>
        /// Bound under the key "Shallator and Ellemayne Lifesteal %"; search the config file by
        /// that key, not by the item's display name.
        /// </summary>
        public static ConfigEntry<float> shallatorEllemayneLifestealPercent = null!;
        public static ConfigEntry<float> doomhammerLifestealPercent = null!;
        public static ConfigEntry<float> gorehowlLifestealPercent = null!;
        public static ConfigEntry<float> thunderfuryLifestealPercent = null!;
        public static ConfigEntry<float> sulfurasLifestealPercent = null!;
        /// <summary>
        /// Separate from the left and right warglaive entries, so the combined pair has its own
        /// percentage independent of the halves.
        /// </summary>
        public static ConfigEntry<float> warglaivesLifestealPercent = null!;
        public static ConfigEntry<float> fangsLifestealPercent = null!;
        /// <summary>
        /// Bound under the key "Valajar Dragonslayers Lifesteal %", which is spelled differently
        /// from this field.
        /// </summary>
        public static ConfigEntry<float> valajaraxesLifestealPercent = null!;
        /// <summary>
        /// Default 80 within a 0 to 100 range, bound in its own "Forge of Potential" group; it is
        /// the only float setting here that is not tied to one weapon.
        /// </summary>
        public static ConfigEntry<float> forgeUpgradeSuccessChance = null!;
        // Weapon item references
        private static ItemManager.Item? _frostmourne, _frostmourneOneHand, _bladesOfTheFallenPrince, _shadowmourne, _shadowsEdge, _rimebringer;
        private static ItemManager.Item? _ashbringer, _corruptedAshbringer, _warglaiveRight, _warglaiveLeft;
        private static ItemManager.Item? _shalamayne, _shalamayneUnited, _shallatorEllemayne;
        private static ItemManager.Item? _doomhammer, _gorehowl, _thunderfury, _sulfuras, _warglaives, _fangs, _valajarAxes;

        // Base description strings for weapons with customizable descriptions
        private const string FrostmourneBaseDescription = "Pale blue runes shimmer across impossibly cold steel. From within the blade itself, you hear whispering.";
        /// <summary>
        /// Same text as FrostmourneBaseDescription; the two-handed and one-handed items each read
        /// their own constant, so either text can change without affecting the other.
        /// </summary>
        private const string FrostmourneOneHandBaseDescription = "Pale blue runes shimmer across impossibly cold steel. From within the blade itself, you hear whispering.";
        private const string BladesOfTheFallenPrinceBaseDescription = "You believe that you are in control, that your will is your own...";
        private const string ShadowmourneBaseDescription = "A monstrous runeaxe born of sacred and corrupt powers to rival Frostmourne. Host of a thousand dead souls.";
        private const string ShadowsEdgeBaseDescription = "Every soul it claims brings it closer to perfection.";
        private const string RimebringerBaseDescription = "The harbinger of the icy winds.";
        private const string AshbringerBaseDescription = "Blade of the Scarlet Highlord. A force of Righteousness.";
        private const string CorruptedAshbringerBaseDescription = "Blade of the fallen Scarlet Highlord. A force of wickedness.";
        private const string WarglaiveRightBaseDescription = "The right hand of the Betrayer.";
        private const string WarglaiveLeftBaseDescription = "The left hand of the Betrayer.";
        /// <summary>
        /// Used in Awake as the description of "Shalamayne, United"; the item displayed as
        /// Shalamayne gets its own inline text.
        /// </summary>
        private const string ShalamayneBaseDescription = "Once divided, now made whole. Its edge bears the heroism of a true king.";
        private const string ShalamayneUnitedBaseDescription = "Your description here.";
        private const string ShallatorEllemayneBaseDescription = "Your description here.";
        /// <summary>
        /// Read by the Doomhammer definition; the Gorehowl, Thunderfury, Sulfuras, Warglaives and
        /// Fangs constants below are likewise each passed to one item's Description.English.
        /// </summary>
        private const string DoomhammerBaseDescription = "A stranger will raise the hammer high, and with it justice shall reign.";
        private const string GorehowlBaseDescription = "The axe of Grom Hellscream has sown terror across hundreds of battlefields. In his son's hands, it was no different.";
        private const string ThunderfuryBaseDescription = "The blessed blade of the Windseeker. A tempest shaped into a weapon.";
        private const string SulfurasBaseDescription = "The fury of the Firelord made manifest.";
        private const string WarglaivesBaseDescription = "You are not prepared!";
        private const string FangsBaseDescription = "The madness and fury of the Aspect of Death churn within these daggers. As horrifying as they are powerful.";
        private const string ValajarWaraxesBaseDescription = "The axes of Odyn's chosen.";
        public enum Toggle
        {
            /// <summary>
            /// Explicit values keep On at 1 and Off at 0; the config file stores the member names,
            /// so renaming a member would no longer match values already written there.
            /// </summary>
            On = 1,
            Off = 0
        }

        private class ConfigurationManagerAttributes
        {
            [UsedImplicitly] public int? Order;
            [UsedImplicitly] public bool? Browsable;
            [UsedImplicitly] public string? Category;
            [UsedImplicitly] public Action<ConfigEntryBase>? CustomDrawer;
        }

        /// <summary>
        /// Assigned at the start of Awake and handed to ServerSync as the locking entry; its
        /// default On means a fresh install starts with the configuration locked to server admins.
        /// </summary>
        private static ConfigEntry<Toggle>? _serverConfigLocked = null;
        private static ConfigEntry<Toggle>? _recipeIsActiveConfig = null;
        /// <summary>
        /// Unity calls Awake once when BepInEx creates the plugin object. The order matters:
        /// localization first, the lock entry before the other synced settings, then all item
        /// definitions with their lifesteal settings, the extra prefabs, Harmony patches, and the
        /// file watcher last, once every entry it would reload exists.
        /// </summary>
        public void Awake()
        {
            LocalizationManager.Localizer.Load();
            // The group "1 - General" sorts ahead of "Forge of Potential" and "Lifesteal" when
            // BepInEx writes sections in order, because the digit comes before letters, so the
            // lock setting appears first in the file.
            _serverConfigLocked = config("1 - General", "Lock Configuration", Toggle.On,
                "If on, the configuration is locked and can be changed by server admins only.");
            // The lock entry goes through config() first, so it is itself a synced entry, and is
            // then marked as the one ServerSync consults to decide whether local edits may take
            // effect.
            ConfigSync.AddLockingConfigEntry(_serverConfigLocked);

            // ── Ashbringer ────────────────────────────────────────────────────
            var ashbringerDef = new ItemManager.Item("wowweapons", "Ashbringer_TCA", "assets");
            // Every item below follows the same pattern: the constructor names the "wowweapons"
            // asset bundle, the prefab to load from it and the "assets" folder, then the English
            // name, description, station, costs and trade settings are set on the returned
            // definition.
            ashbringerDef.Name.English("Ashbringer");
            ashbringerDef.Description.English("So it was that over the course of time, the man and the weapon seemed as one. Ashbringer became a name of legend, attributed not just to the fearsome blade but also to the relentless knight who wielded it.");
            // Crafted at the BlackForge with station level 1; most items here use this station and
            // level, while several lighter weapons use the Forge.
            ashbringerDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // RequiredItems holds the crafting cost as prefab name and count, here 20 each of four
            // materials; every Add call in this file passes 0 as the third argument.
            ashbringerDef.RequiredItems.Add("FlametalNew", 20, 0);
            ashbringerDef.RequiredItems.Add("Silver", 20, 0);
            ashbringerDef.RequiredItems.Add("Iron", 20, 0);
            ashbringerDef.RequiredItems.Add("Gold", 20, 0);
            // RequiredUpgradeItems is a separate list from the crafting cost: upgrading this item
            // asks for Silver and Gold only, 10 each as written here.
            ashbringerDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            ashbringerDef.RequiredUpgradeItems.Add("Gold", 10, 0);
            // One item per craft; CraftAmount is 1 for every definition in Awake.
            ashbringerDef.CraftAmount = 1;
            // The same trade block is repeated for every item: price and stack 0, the
            // "defeated_bonemass" global key and Trader.None.
            ashbringerDef.Trade.Price = 0;
            ashbringerDef.Trade.Stack = 0;
            ashbringerDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            ashbringerDef.Trade.Trader = ItemManager.Trader.None;
            // Bound under the "Lifesteal" group with default 3 and range 0 to 100, and the helper
            // appends " [Synced with Server]" to the text; BepInEx clamps values outside the
            // range, so 250 typed into the file reads back as 100.
            ashbringerLifestealPercent = config("Lifesteal", "Ashbringer Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Ashbringer.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Corrupted Ashbringer ──────────────────────────────────────────
            var corruptedAshbringerDef = new ItemManager.Item("wowweapons", "CorruptedAshbringer_TCA", "assets");
            // Same station and FlametalNew/Silver base as Ashbringer, but Iron and Gold are
            // replaced by two red gemstones and a trophy, and the description comes from a
            // constant.
            corruptedAshbringerDef.Name.English("Corrupted Ashbringer");
            corruptedAshbringerDef.Description.English(CorruptedAshbringerBaseDescription);
            corruptedAshbringerDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            corruptedAshbringerDef.RequiredItems.Add("FlametalNew", 20, 0);
            corruptedAshbringerDef.RequiredItems.Add("Silver", 20, 0);
            corruptedAshbringerDef.RequiredItems.Add("GemstoneRed", 2, 0);
            // A trophy counts as an ordinary ingredient, listed by its prefab name with a count of
            // one.
            corruptedAshbringerDef.RequiredItems.Add("TrophySkeletonPoison", 1, 0);
            corruptedAshbringerDef.RequiredUpgradeItems.Add("GemstoneRed", 1, 0);
            corruptedAshbringerDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            corruptedAshbringerDef.CraftAmount = 1;
            corruptedAshbringerDef.Trade.Price = 0;
            corruptedAshbringerDef.Trade.Stack = 0;
            corruptedAshbringerDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            corruptedAshbringerDef.Trade.Trader = ItemManager.Trader.None;
            // The key string "Corrupted Ashbringer Lifesteal %" is what appears in the file;
            // changing it creates a fresh entry with the default 3, and the value stored under the
            // old key is no longer read.
            corruptedAshbringerLifestealPercent = config("Lifesteal", "Corrupted Ashbringer Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Corrupted Ashbringer.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Thunderfury ───────────────────────────────────────────────────
            var thunderfuryDef = new ItemManager.Item("wowweapons", "Thunderfury_TCA", "assets");
            // The description is ThunderfuryBaseDescription, so the text is edited at the top of
            // the class rather than here.
            thunderfuryDef.Name.English("Thunderfury");
            thunderfuryDef.Description.English(ThunderfuryBaseDescription);
            thunderfuryDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            thunderfuryDef.RequiredItems.Add("FlametalNew", 15, 0);
            // Thunderstone also appears in the Doomhammer recipe, where the count is likewise 10.
            thunderfuryDef.RequiredItems.Add("Thunderstone", 10, 0);
            thunderfuryDef.RequiredItems.Add("GemstoneBlue", 2, 0);
            thunderfuryDef.RequiredItems.Add("Iron", 20, 0);
            thunderfuryDef.RequiredUpgradeItems.Add("GemstoneBlue", 1, 0);
            thunderfuryDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            thunderfuryDef.CraftAmount = 1;
            thunderfuryDef.Trade.Price = 0;
            thunderfuryDef.Trade.Stack = 0;
            thunderfuryDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            thunderfuryDef.Trade.Trader = ItemManager.Trader.None;
            // By the entry's own description the value is a percentage of damage dealt: the
            // default 3 on a 200-damage hit corresponds to 6 points healed.
            thunderfuryLifestealPercent = config("Lifesteal", "Thunderfury Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Thunderfury.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Might of Menethil ─────────────────────────────────────────────
            var menethilDef = new ItemManager.Item("wowweapons", "MoM_TCA", "assets");
            // No lifesteal setting is made for this item; only twenty items in Awake are followed
            // by one, each stored in a field declared at the top of the class.
            menethilDef.Name.English("Might of Menethil");
            menethilDef.Description.English("Great were his deeds, long was his reign, unthinkable was his death. A symbol of fallen royalty.");
            menethilDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            menethilDef.RequiredItems.Add("BlackMetal", 20, 0);
            menethilDef.RequiredItems.Add("Iron", 15, 0);
            menethilDef.RequiredItems.Add("Silver", 15, 0);
            // TrollHide is a crafting material here only; the upgrade list below uses BlackMetal
            // and Silver instead.
            menethilDef.RequiredItems.Add("TrollHide", 20, 0);
            menethilDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            menethilDef.RequiredUpgradeItems.Add("Silver", 5, 0);
            menethilDef.CraftAmount = 1;
            menethilDef.Trade.Price = 0;
            menethilDef.Trade.Stack = 0;
            menethilDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            menethilDef.Trade.Trader = ItemManager.Trader.None;

            // ── Gressil, Dawn of Ruin ─────────────────────────────────────────
            var gressilDef = new ItemManager.Item("wowweapons", "Gressil_TCA", "assets");
            // Like Might of Menethil, this item gets no lifesteal entry; its cost mixes Iron with
            // a wraith trophy, black cores and Eitr.
            gressilDef.Name.English("Gressil, Dawn of Ruin");
            gressilDef.Description.English("A horrifically evil runeblade wielded in the service of death.");
            gressilDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            gressilDef.RequiredItems.Add("Iron", 20, 0);
            gressilDef.RequiredItems.Add("TrophyWraith", 1, 0);
            gressilDef.RequiredItems.Add("BlackCore", 3, 0);
            gressilDef.RequiredItems.Add("Eitr", 10, 0);
            // Eitr is used for both crafting (10) and upgrading (10) this item.
            gressilDef.RequiredUpgradeItems.Add("Eitr", 10, 0);
            gressilDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            gressilDef.CraftAmount = 1;
            gressilDef.Trade.Price = 0;
            gressilDef.Trade.Stack = 0;
            gressilDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            gressilDef.Trade.Trader = ItemManager.Trader.None;

            // ── The Hungering Cold ────────────────────────────────────────────
            var thcDef = new ItemManager.Item("wowweapons", "THC_TCA", "assets");
            // Needs two different trophies, one of each, in addition to Iron and Silver.
            thcDef.Name.English("The Hungering Cold");
            thcDef.Description.English("An icy runeblade from the frozen heart of Naxxramas.");
            thcDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            thcDef.RequiredItems.Add("Iron", 20, 0);
            thcDef.RequiredItems.Add("Silver", 10, 0);
            thcDef.RequiredItems.Add("TrophyGhost", 1, 0);
            thcDef.RequiredItems.Add("TrophyCultist_Hildir", 1, 0);
            thcDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            thcDef.RequiredUpgradeItems.Add("Silver", 5, 0);
            thcDef.CraftAmount = 1;
            thcDef.Trade.Price = 0;
            thcDef.Trade.Stack = 0;
            thcDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            thcDef.Trade.Trader = ItemManager.Trader.None;

            // ── Frostmourne ───────────────────────────────────────────────────
            var frostmourneDef = new ItemManager.Item("wowweapons", "Frostmourne_TCA", "assets");
            // Frostmourne, its one-handed form and Blades of the Fallen Prince share an identical
            // crafting and upgrade cost, so a price change meant for all three must be made in
            // three places.
            frostmourneDef.Name.English("Frostmourne");
            frostmourneDef.Description.English(FrostmourneBaseDescription);
            frostmourneDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            frostmourneDef.RequiredItems.Add("FlametalNew", 40, 0);
            frostmourneDef.RequiredItems.Add("DragonTear", 5, 0);
            // YagluthDrop appears in this recipe, its one-handed twin, the Blades, Shadowmourne
            // and Fallen Atiesh, one per craft in each.
            frostmourneDef.RequiredItems.Add("YagluthDrop", 1, 0);
            frostmourneDef.RequiredItems.Add("FrostCore", 10, 0);
            frostmourneDef.RequiredUpgradeItems.Add("FlametalNew", 10, 0);
            // FrozenFuel is an upgrade material for the three Frostmourne-family items and
            // Shadowmourne, but a crafting material for Rimebringer.
            frostmourneDef.RequiredUpgradeItems.Add("FrozenFuel", 10, 0);
            frostmourneDef.CraftAmount = 1;
            frostmourneDef.Trade.Price = 0;
            frostmourneDef.Trade.Stack = 0;
            frostmourneDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            frostmourneDef.Trade.Trader = ItemManager.Trader.None;
            // Bound under "Frostmourne Lifesteal %"; the one-handed form is bound separately
            // below, so the two percentages can differ.
            frostmourneLifestealPercent = config("Lifesteal", "Frostmourne Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Frostmourne.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Frostmourne - One Hand ────────────────────────────────────────
            var frostmourneOneHandDef = new ItemManager.Item("wowweapons", "Frostmourne1H_TCA", "assets");
            // The prefab is Frostmourne1H_TCA, and the display name adds " - One Hand" so the two
            // forms carry different names in game.
            frostmourneOneHandDef.Name.English("Frostmourne - One Hand");
            frostmourneOneHandDef.Description.English(FrostmourneOneHandBaseDescription);
            frostmourneOneHandDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            frostmourneOneHandDef.RequiredItems.Add("FlametalNew", 40, 0);
            frostmourneOneHandDef.RequiredItems.Add("DragonTear", 5, 0);
            frostmourneOneHandDef.RequiredItems.Add("YagluthDrop", 1, 0);
            frostmourneOneHandDef.RequiredItems.Add("FrostCore", 10, 0);
            frostmourneOneHandDef.RequiredUpgradeItems.Add("FlametalNew", 10, 0);
            frostmourneOneHandDef.RequiredUpgradeItems.Add("FrozenFuel", 10, 0);
            frostmourneOneHandDef.CraftAmount = 1;
            frostmourneOneHandDef.Trade.Price = 0;
            frostmourneOneHandDef.Trade.Stack = 0;
            frostmourneOneHandDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            frostmourneOneHandDef.Trade.Trader = ItemManager.Trader.None;
            // Its key includes the " - One Hand" suffix, matching the display name.
            frostmourneOneHandLifestealPercent = config("Lifesteal", "Frostmourne - One Hand Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Frostmourne - One Hand.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Blades of the Fallen Prince ───────────────────────────────────
            var bladesDef = new ItemManager.Item("wowweapons", "BladesoftheFallenPrince_TCA", "assets");
            // The description for the Blades is written inline here.
            bladesDef.Name.English("Blades of the Fallen Prince");
            bladesDef.Description.English("When my days have come to an end, you shall be king.");
            bladesDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            bladesDef.RequiredItems.Add("FlametalNew", 40, 0);
            bladesDef.RequiredItems.Add("DragonTear", 5, 0);
            bladesDef.RequiredItems.Add("YagluthDrop", 1, 0);
            bladesDef.RequiredItems.Add("FrostCore", 10, 0);
            bladesDef.RequiredUpgradeItems.Add("FlametalNew", 10, 0);
            bladesDef.RequiredUpgradeItems.Add("FrozenFuel", 10, 0);
            bladesDef.CraftAmount = 1;
            bladesDef.Trade.Price = 0;
            bladesDef.Trade.Stack = 0;
            bladesDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            bladesDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Blades of the Fallen Prince Lifesteal %", with the same default and range as
            // the other lifesteal entries.
            bladesOfTheFallenPrinceLifestealPercent = config("Lifesteal", "Blades of the Fallen Prince Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Blades of the Fallen Prince.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Shadowmourne ──────────────────────────────────────────────────
            var shadowmourneDef = new ItemManager.Item("wowweapons", "Shadowmourne_TCA", "assets");
            // Top of a three-step chain: Light's Vengeance from the Forge feeds Shadow's Edge,
            // which is consumed here.
            shadowmourneDef.Name.English("Shadowmourne");
            shadowmourneDef.Description.English(ShadowmourneBaseDescription);
            shadowmourneDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // Ingredients are named by prefab id, so if ShadowsEdge_TCA is renamed this string
            // must change with it. Iron across the chain: 15 for Light's Vengeance plus 15 for
            // Shadow's Edge gives 30 before any upgrade.
            shadowmourneDef.RequiredItems.Add("ShadowsEdge_TCA", 1, 0);
            shadowmourneDef.RequiredItems.Add("FlametalNew", 20, 0);
            shadowmourneDef.RequiredItems.Add("YagluthDrop", 1, 0);
            shadowmourneDef.RequiredItems.Add("FrostCore", 10, 0);
            // Upgrades use Charredskull and FrozenFuel, neither of which is a crafting ingredient
            // of Shadowmourne.
            shadowmourneDef.RequiredUpgradeItems.Add("Charredskull", 2, 0);
            shadowmourneDef.RequiredUpgradeItems.Add("FrozenFuel", 10, 0);
            shadowmourneDef.CraftAmount = 1;
            shadowmourneDef.Trade.Price = 0;
            shadowmourneDef.Trade.Stack = 0;
            shadowmourneDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            shadowmourneDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Shadowmourne Lifesteal %"; Shadow's Edge has its own entry even though it is
            // consumed to make this one.
            shadowmourneLifestealPercent = config("Lifesteal", "Shadowmourne Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Shadowmourne.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Shadow's Edge ─────────────────────────────────────────────────
            var shadowsEdgeDef = new ItemManager.Item("wowweapons", "ShadowsEdge_TCA", "assets");
            // Middle of the Shadowmourne chain; crafting it uses up one Light's Vengeance.
            shadowsEdgeDef.Name.English("Shadow's Edge");
            shadowsEdgeDef.Description.English(ShadowsEdgeBaseDescription);
            shadowsEdgeDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // LV_TCA is the prefab id of Light's Vengeance, defined next.
            shadowsEdgeDef.RequiredItems.Add("LV_TCA", 1, 0);
            shadowsEdgeDef.RequiredItems.Add("Iron", 15, 0);
            shadowsEdgeDef.RequiredItems.Add("Crystal", 15, 0);
            shadowsEdgeDef.RequiredItems.Add("BlackMetal", 15, 0);
            shadowsEdgeDef.RequiredUpgradeItems.Add("Iron", 5, 0);
            shadowsEdgeDef.RequiredUpgradeItems.Add("Silver", 5, 0);
            shadowsEdgeDef.CraftAmount = 1;
            shadowsEdgeDef.Trade.Price = 0;
            shadowsEdgeDef.Trade.Stack = 0;
            shadowsEdgeDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            shadowsEdgeDef.Trade.Trader = ItemManager.Trader.None;
            // Default 3 like every other lifesteal entry; each weapon in the chain is tuned
            // independently.
            shadowsEdgeLifestealPercent = config("Lifesteal", "Shadows Edge Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Shadow's Edge.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Light’s Vengeance ─────────────────────────────────────────────
            var lightsVengeanceDef = new ItemManager.Item("wowweapons", "LV_TCA", "assets");
            // Crafted at the Forge, not the BlackForge, so the start of the Shadowmourne chain
            // needs only the lower station.
            lightsVengeanceDef.Name.English("Light’s Vengeance");
            lightsVengeanceDef.Description.English("An enormous holy war hammer. Its silver head etched in runes and its haft wrapped in blue leather.");
            lightsVengeanceDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            lightsVengeanceDef.RequiredItems.Add("Iron", 15, 0);
            lightsVengeanceDef.RequiredItems.Add("Silver", 15, 0);
            lightsVengeanceDef.RequiredItems.Add("LeatherScraps", 10, 0);
            lightsVengeanceDef.RequiredItems.Add("FineWood", 5, 0);
            lightsVengeanceDef.RequiredUpgradeItems.Add("Iron", 5, 0);
            lightsVengeanceDef.RequiredUpgradeItems.Add("Silver", 5, 0);
            lightsVengeanceDef.CraftAmount = 1;
            lightsVengeanceDef.Trade.Price = 0;
            lightsVengeanceDef.Trade.Stack = 0;
            lightsVengeanceDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            lightsVengeanceDef.Trade.Trader = ItemManager.Trader.None;

            // ── Aegis of Damnation ────────────────────────────────────────────
            var aegisDef = new ItemManager.Item("wowweapons", "AegisofDamnation_TCA", "assets");
            // No lifesteal entry is made for this item.
            aegisDef.Name.English("Aegis of Damnation");
            aegisDef.Description.English("An aegis for dammed. A reminder of the inevitable for the living.");
            aegisDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            aegisDef.RequiredItems.Add("FlametalNew", 20, 0);
            aegisDef.RequiredItems.Add("Iron", 20, 0);
            aegisDef.RequiredItems.Add("Leatherstraps", 10, 0);
            aegisDef.RequiredItems.Add("FrostCore", 10, 0);
            aegisDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            aegisDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            aegisDef.CraftAmount = 1;
            aegisDef.Trade.Price = 0;
            aegisDef.Trade.Stack = 0;
            aegisDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            aegisDef.Trade.Trader = ItemManager.Trader.None;

            // ── Rimebringer ───────────────────────────────────────────────────
            var rimebringerDef = new ItemManager.Item("wowweapons", "Rimebringer_TCA", "assets");
            // Rimebringer's description is RimebringerBaseDescription.
            rimebringerDef.Name.English("Rimebringer");
            rimebringerDef.Description.English(RimebringerBaseDescription);
            rimebringerDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            rimebringerDef.RequiredItems.Add("FlametalNew", 20, 0);
            rimebringerDef.RequiredItems.Add("Iron", 20, 0);
            rimebringerDef.RequiredItems.Add("Silver", 20, 0);
            // FrozenFuel is a crafting ingredient here, 10 per craft.
            rimebringerDef.RequiredItems.Add("FrozenFuel", 10, 0);
            rimebringerDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            rimebringerDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            rimebringerDef.CraftAmount = 1;
            rimebringerDef.Trade.Price = 0;
            rimebringerDef.Trade.Stack = 0;
            rimebringerDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            rimebringerDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Rimebringer Lifesteal %".
            rimebringerLifestealPercent = config("Lifesteal", "Rimebringer Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Rimebringer.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Warglaives of Azzinoth ────────────────────────────────────────
            var warglaiveRightSubDef = new ItemManager.Item("wowweapons", "WarglaiveRight_TCA", "assets");
            // The right and left halves are identical apart from prefab, names and descriptions,
            // and each has its own lifesteal setting.
            warglaiveRightSubDef.Name.English("Warglaive of Azzinoth - Right");
            warglaiveRightSubDef.Description.English(WarglaiveRightBaseDescription);
            warglaiveRightSubDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // Each half costs 15 FlametalNew, 2 GemstoneGreen, 20 BlackMetal and 20 Gold.
            warglaiveRightSubDef.RequiredItems.Add("FlametalNew", 15, 0);
            warglaiveRightSubDef.RequiredItems.Add("GemstoneGreen", 2, 0);
            warglaiveRightSubDef.RequiredItems.Add("BlackMetal", 20, 0);
            warglaiveRightSubDef.RequiredItems.Add("Gold", 20, 0);
            warglaiveRightSubDef.RequiredUpgradeItems.Add("GemstoneGreen", 1, 0);
            warglaiveRightSubDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            warglaiveRightSubDef.CraftAmount = 1;
            warglaiveRightSubDef.Trade.Price = 0;
            warglaiveRightSubDef.Trade.Stack = 0;
            warglaiveRightSubDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            warglaiveRightSubDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Warglaive of Azzinoth - Right Lifesteal %".
            warglaiveRightLifestealPercent = config("Lifesteal", "Warglaive of Azzinoth - Right Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Warglaive of Azzinoth - Right.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // Left half, built exactly like the right.
            var warglaiveLeftSubDef = new ItemManager.Item("wowweapons", "WarglaiveLeft_TCA", "assets");
            warglaiveLeftSubDef.Name.English("Warglaive of Azzinoth - Left");
            warglaiveLeftSubDef.Description.English(WarglaiveLeftBaseDescription);
            warglaiveLeftSubDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            warglaiveLeftSubDef.RequiredItems.Add("FlametalNew", 15, 0);
            warglaiveLeftSubDef.RequiredItems.Add("GemstoneGreen", 2, 0);
            warglaiveLeftSubDef.RequiredItems.Add("BlackMetal", 20, 0);
            warglaiveLeftSubDef.RequiredItems.Add("Gold", 20, 0);
            warglaiveLeftSubDef.RequiredUpgradeItems.Add("GemstoneGreen", 1, 0);
            warglaiveLeftSubDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            warglaiveLeftSubDef.CraftAmount = 1;
            warglaiveLeftSubDef.Trade.Price = 0;
            warglaiveLeftSubDef.Trade.Stack = 0;
            warglaiveLeftSubDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            warglaiveLeftSubDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Warglaive of Azzinoth - Left Lifesteal %".
            warglaiveLeftLifestealPercent = config("Lifesteal", "Warglaive of Azzinoth - Left Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Warglaive of Azzinoth - Left.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // Made only from one right and one left warglaive. Worked total through both halves:
            // 30 FlametalNew, 4 GemstoneGreen, 40 BlackMetal and 40 Gold.
            var warglaivesDef = new ItemManager.Item("wowweapons", "Warglaives_TCA", "assets");
            warglaivesDef.Name.English("Warglaives of Azzinoth");
            warglaivesDef.Description.English(WarglaivesBaseDescription);
            warglaivesDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // Each half is listed by prefab id with a count of 1.
            warglaivesDef.RequiredItems.Add("WarglaiveRight_TCA", 1, 0);
            warglaivesDef.RequiredItems.Add("WarglaiveLeft_TCA", 1, 0);
            // Upgrading the pair uses the same materials as the halves, with 15 BlackMetal against
            // their 10.
            warglaivesDef.RequiredUpgradeItems.Add("GemstoneGreen", 1, 0);
            warglaivesDef.RequiredUpgradeItems.Add("BlackMetal", 15, 0);
            warglaivesDef.CraftAmount = 1;
            warglaivesDef.Trade.Price = 0;
            warglaivesDef.Trade.Stack = 0;
            warglaivesDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            warglaivesDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Warglaives of Azzinoth Lifesteal %", the setting held in
            // warglaivesLifestealPercent.
            warglaivesLifestealPercent = config("Lifesteal", "Warglaives of Azzinoth Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Warglaives of Azzinoth.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Bulwark of Azzinoth ───────────────────────────────────────────
            var bulwarkDef = new ItemManager.Item("wowweapons", "Bulwark_TCA", "assets");
            // No lifesteal entry; the cost includes one QueenDrop alongside three metals.
            bulwarkDef.Name.English("Bulwark of Azzinoth");
            bulwarkDef.Description.English("A massive wall of dark metal adorned with spikes. Less of a shield and more of a moving fortress.");
            bulwarkDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            bulwarkDef.RequiredItems.Add("FlametalNew", 10, 0);
            bulwarkDef.RequiredItems.Add("BlackMetal", 20, 0);
            bulwarkDef.RequiredItems.Add("Iron", 20, 0);
            bulwarkDef.RequiredItems.Add("QueenDrop", 1, 0);
            bulwarkDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            bulwarkDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            bulwarkDef.CraftAmount = 1;
            bulwarkDef.Trade.Price = 0;
            bulwarkDef.Trade.Stack = 0;
            bulwarkDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            bulwarkDef.Trade.Trader = ItemManager.Trader.None;

            // ── Black Bow of The Betrayer ─────────────────────────────────────
            var blackBowDef = new ItemManager.Item("wowweapons", "BlackBow_TCA", "assets");
            // Nothing in this definition marks the item as a bow; its kind comes from the prefab
            // loaded from the bundle.
            blackBowDef.Name.English("Black Bow of The Betrayer");
            blackBowDef.Description.English("A bow coursing with fel energy. Bound to the will of the Betrayer.");
            blackBowDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            blackBowDef.RequiredItems.Add("BlackMetal", 20, 0);
            blackBowDef.RequiredItems.Add("Bronze", 20, 0);
            blackBowDef.RequiredItems.Add("Mandible", 5, 0);
            // Eitr is a crafting material only; upgrades use BlackMetal and Bronze.
            blackBowDef.RequiredItems.Add("Eitr", 20, 0);
            blackBowDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            blackBowDef.RequiredUpgradeItems.Add("Bronze", 10, 0);
            blackBowDef.CraftAmount = 1;
            blackBowDef.Trade.Price = 0;
            blackBowDef.Trade.Stack = 0;
            blackBowDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            blackBowDef.Trade.Trader = ItemManager.Trader.None;

            // ── Thori’dal, the Stars’ Fury ────────────────────────────────────
            var thoridalDef = new ItemManager.Item("wowweapons", "Thoridal_TCA", "assets");
            // Display names may use the typographic apostrophe while prefab ids such as
            // Thoridal_TCA stay plain ASCII.
            thoridalDef.Name.English("Thori’dal, the Stars’ Fury");
            thoridalDef.Description.English("The energy of the Sunwell courses through Thori’dal. This bow generates magical arrows when the bow string is drawn.");
            thoridalDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            thoridalDef.RequiredItems.Add("FlametalNew", 20, 0);
            thoridalDef.RequiredItems.Add("Gold", 20, 0);
            thoridalDef.RequiredItems.Add("Silver", 20, 0);
            thoridalDef.RequiredItems.Add("GemstoneBlue", 2, 0);
            thoridalDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            thoridalDef.RequiredUpgradeItems.Add("Gold", 10, 0);
            thoridalDef.CraftAmount = 1;
            thoridalDef.Trade.Price = 0;
            thoridalDef.Trade.Stack = 0;
            thoridalDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            thoridalDef.Trade.Trader = ItemManager.Trader.None;

            // ── Deathwhisper ──────────────────────────────────────────────────
            var deathwhisperDef = new ItemManager.Item("wowweapons", "Deathwhisper_TCA", "assets");
            // No lifesteal entry is made for this item.
            deathwhisperDef.Name.English("Deathwhisper");
            deathwhisperDef.Description.English("I always hit my mark.");
            deathwhisperDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // CharredBone is both a crafting (40) and an upgrade (10) material here.
            deathwhisperDef.RequiredItems.Add("CharredBone", 40, 0);
            deathwhisperDef.RequiredItems.Add("Iron", 20, 0);
            deathwhisperDef.RequiredItems.Add("Blackwood", 20, 0);
            deathwhisperDef.RequiredItems.Add("FlametalNew", 10, 0);
            deathwhisperDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            deathwhisperDef.RequiredUpgradeItems.Add("CharredBone", 10, 0);
            deathwhisperDef.CraftAmount = 1;
            deathwhisperDef.Trade.Price = 0;
            deathwhisperDef.Trade.Stack = 0;
            deathwhisperDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            deathwhisperDef.Trade.Trader = ItemManager.Trader.None;

            // ── Ashkandi ──────────────────────────────────────────────────────
            var ashkandiDef = new ItemManager.Item("wowweapons", "Ashkandi_TCA", "assets");
            // A Forge item that still asks for a DragonEgg and two hatchling trophies.
            ashkandiDef.Name.English("Ashkandi");
            ashkandiDef.Description.English("The greatsword of The Brotherhood. A truly colossal weapon.");
            // Forge at station level 1, the lower of the two forging stations used in this class.
            ashkandiDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            ashkandiDef.RequiredItems.Add("Iron", 30, 0);
            ashkandiDef.RequiredItems.Add("Ruby", 3, 0);
            ashkandiDef.RequiredItems.Add("DragonEgg", 1, 0);
            ashkandiDef.RequiredItems.Add("TrophyHatchling", 2, 0);
            ashkandiDef.RequiredUpgradeItems.Add("Iron", 15, 0);
            ashkandiDef.RequiredUpgradeItems.Add("Ruby", 3, 0);
            ashkandiDef.CraftAmount = 1;
            ashkandiDef.Trade.Price = 0;
            ashkandiDef.Trade.Stack = 0;
            ashkandiDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            ashkandiDef.Trade.Trader = ItemManager.Trader.None;

            // ── Shalamayne ────────────────────────────────────────────────────
            var shalamayneSubDef = new ItemManager.Item("wowweapons", "Shalamayne_TCA", "assets");
            // Shalamayne, Shalamayne United and Shalla'tor and Ellemayne form a set of
            // conversions. Only Shalamayne, United is forged from raw parts; the other two are
            // made in the inventory, each by consuming another form.
            shalamayneSubDef.Name.English("Shalamayne");
            shalamayneSubDef.Description.English("What a king must do.");
            // CraftingTable.Inventory means no station is needed for this recipe.
            shalamayneSubDef.Crafting.Add(ItemManager.CraftingTable.Inventory, 1);
            // Consumes a Shalla'tor and Ellemayne, and that item can be made back from this one,
            // so the two swap forms in the inventory.
            shalamayneSubDef.RequiredItems.Add("ShallatorEllemayne_TCA", 1, 0);
            shalamayneSubDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            shalamayneSubDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            shalamayneSubDef.CraftAmount = 1;
            shalamayneSubDef.Trade.Price = 0;
            shalamayneSubDef.Trade.Stack = 0;
            shalamayneSubDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            shalamayneSubDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Shalamayne Lifesteal %".
            shalamayneLifestealPercent = config("Lifesteal", "Shalamayne Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Shalamayne.",
                    new AcceptableValueRange<float>(0f, 100f)));

            var shalamayneUnitedSubDef = new ItemManager.Item("wowweapons", "ShalamayneUnited_TCA", "assets");
            // The only way into the family from raw materials: it consumes the separate Ellemayne
            // and Shalla'tor blades plus 3 red and 3 blue gemstones. Worked total with both
            // blades: 20 each of Iron, Silver, Bronze and BlackMetal.
            shalamayneUnitedSubDef.Name.English("Shalamayne, United");
            shalamayneUnitedSubDef.Description.English(ShalamayneBaseDescription);
            shalamayneUnitedSubDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // Both blades are listed by prefab id, so renaming either prefab needs the matching
            // string here.
            shalamayneUnitedSubDef.RequiredItems.Add("Ellemayne_TCA", 1, 0);
            shalamayneUnitedSubDef.RequiredItems.Add("Shallator_TCA", 1, 0);
            shalamayneUnitedSubDef.RequiredItems.Add("GemstoneRed", 3, 0);
            shalamayneUnitedSubDef.RequiredItems.Add("GemstoneBlue", 3, 0);
            shalamayneUnitedSubDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            shalamayneUnitedSubDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            shalamayneUnitedSubDef.CraftAmount = 1;
            shalamayneUnitedSubDef.Trade.Price = 0;
            shalamayneUnitedSubDef.Trade.Stack = 0;
            shalamayneUnitedSubDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            shalamayneUnitedSubDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Shalamayne, United Lifesteal %".
            shalamayneUnitedLifestealPercent = config("Lifesteal", "Shalamayne, United Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Shalamayne, United.",
                    new AcceptableValueRange<float>(0f, 100f)));

            var shallatorEllemayneSubDef = new ItemManager.Item("wowweapons", "ShallatorEllemayne_TCA", "assets");
            shallatorEllemayneSubDef.Name.English("Shalla’tor and Ellemayne");
            shallatorEllemayneSubDef.Description.English("The twin blades of the High King of the Alliance.");
            // Inventory recipe again; no upgrade items are added for this form.
            shallatorEllemayneSubDef.Crafting.Add(ItemManager.CraftingTable.Inventory, 1);
            shallatorEllemayneSubDef.RequiredItems.Add("ShalamayneUnited_TCA", 1, 0);
            shallatorEllemayneSubDef.RequiredItems.Add("Shalamayne_TCA", 1, 0);
            // With this set, either listed item alone satisfies the recipe: a Shalamayne, United
            // or a Shalamayne turns into this pair. Without it, both would be required at once.
            shallatorEllemayneSubDef.RequireOnlyOneIngredient = true;
            shallatorEllemayneSubDef.CraftAmount = 1;
            shallatorEllemayneSubDef.Trade.Price = 0;
            shallatorEllemayneSubDef.Trade.Stack = 0;
            shallatorEllemayneSubDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            shallatorEllemayneSubDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Shallator and Ellemayne Lifesteal %".
            shallatorEllemayneLifestealPercent = config("Lifesteal", "Shallator and Ellemayne Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Shalla'tor and Ellemayne.",
                    new AcceptableValueRange<float>(0f, 100f)));

            var ellemayneSubDef = new ItemManager.Item("wowweapons", "Ellemayne_TCA", "assets");
            // Ellemayne and Shalla'tor have matching Forge recipes and upgrade costs; neither gets
            // a lifesteal setting, and in this class their only use as ingredients is the
            // Shalamayne, United recipe.
            ellemayneSubDef.Name.English("Ellemayne");
            ellemayneSubDef.Description.English("A blade of resolve and courage, forever seeking the virtue of its missing half.");
            ellemayneSubDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            ellemayneSubDef.RequiredItems.Add("Iron", 10, 0);
            ellemayneSubDef.RequiredItems.Add("Silver", 10, 0);
            ellemayneSubDef.RequiredItems.Add("Bronze", 10, 0);
            ellemayneSubDef.RequiredItems.Add("BlackMetal", 10, 0);
            ellemayneSubDef.RequiredUpgradeItems.Add("Iron", 5, 0);
            ellemayneSubDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            ellemayneSubDef.CraftAmount = 1;
            ellemayneSubDef.Trade.Price = 0;
            ellemayneSubDef.Trade.Stack = 0;
            ellemayneSubDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            ellemayneSubDef.Trade.Trader = ItemManager.Trader.None;

            var shallatorSubDef = new ItemManager.Item("wowweapons", "Shallator_TCA", "assets");
            // This display name uses a plain apostrophe, while the pair's name uses the
            // typographic one.
            shallatorSubDef.Name.English("Shalla'tor");
            shallatorSubDef.Description.English("A blade of honor and hope, forever seeking the strength of its missing half.");
            shallatorSubDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            shallatorSubDef.RequiredItems.Add("Iron", 10, 0);
            shallatorSubDef.RequiredItems.Add("Silver", 10, 0);
            shallatorSubDef.RequiredItems.Add("Bronze", 10, 0);
            shallatorSubDef.RequiredItems.Add("BlackMetal", 10, 0);
            shallatorSubDef.RequiredUpgradeItems.Add("Iron", 5, 0);
            shallatorSubDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            shallatorSubDef.CraftAmount = 1;
            shallatorSubDef.Trade.Price = 0;
            shallatorSubDef.Trade.Stack = 0;
            shallatorSubDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            shallatorSubDef.Trade.Trader = ItemManager.Trader.None;

            // ── Doomhammer ────────────────────────────────────────────────────
            var doomhammerDef = new ItemManager.Item("wowweapons", "Doomhammer_TCA", "assets");
            // Doomhammer's description is DoomhammerBaseDescription.
            doomhammerDef.Name.English("Doomhammer");
            doomhammerDef.Description.English(DoomhammerBaseDescription);
            doomhammerDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            doomhammerDef.RequiredItems.Add("Iron", 15, 0);
            doomhammerDef.RequiredItems.Add("Thunderstone", 10, 0);
            doomhammerDef.RequiredItems.Add("SurtlingCore", 10, 0);
            // One TrophyGoblinBruteBrosShaman per craft; Gorehowl asks for the Brute trophy of the
            // same family.
            doomhammerDef.RequiredItems.Add("TrophyGoblinBruteBrosShaman", 1, 0);
            doomhammerDef.RequiredUpgradeItems.Add("Thunderstone", 3, 0);
            doomhammerDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            doomhammerDef.CraftAmount = 1;
            doomhammerDef.Trade.Price = 0;
            doomhammerDef.Trade.Stack = 0;
            doomhammerDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            doomhammerDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Doomhammer Lifesteal %".
            doomhammerLifestealPercent = config("Lifesteal", "Doomhammer Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Doomhammer.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Gorehowl ──────────────────────────────────────────────────────
            var gorehowlDef = new ItemManager.Item("wowweapons", "Gorehowl_TCA", "assets");
            // Gorehowl's description is GorehowlBaseDescription.
            gorehowlDef.Name.English("Gorehowl");
            gorehowlDef.Description.English(GorehowlBaseDescription);
            gorehowlDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            gorehowlDef.RequiredItems.Add("Iron", 30, 0);
            gorehowlDef.RequiredItems.Add("Bronze", 10, 0);
            gorehowlDef.RequiredItems.Add("LoxPelt", 10, 0);
            // One TrophyGoblinBruteBrosBrute per craft.
            gorehowlDef.RequiredItems.Add("TrophyGoblinBruteBrosBrute", 1, 0);
            gorehowlDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            gorehowlDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            gorehowlDef.CraftAmount = 1;
            gorehowlDef.Trade.Price = 0;
            gorehowlDef.Trade.Stack = 0;
            gorehowlDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            gorehowlDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Gorehowl Lifesteal %".
            gorehowlLifestealPercent = config("Lifesteal", "Gorehowl Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Gorehowl.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── The Face of Death ─────────────────────────────────────────────
            var faceOfDeathDef = new ItemManager.Item("wowweapons", "FoD_TCA", "assets");
            // No lifesteal entry; cost includes a skeleton trophy and 20 Crystal.
            faceOfDeathDef.Name.English("The Face of Death");
            faceOfDeathDef.Description.English("A massive shield of glacial ice.");
            faceOfDeathDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            faceOfDeathDef.RequiredItems.Add("Iron", 15, 0);
            faceOfDeathDef.RequiredItems.Add("Silver", 15, 0);
            // TrophySkeleton also appears in Bonereaver's Edge and Arcanite Reaper, three per
            // craft there against one here.
            faceOfDeathDef.RequiredItems.Add("TrophySkeleton", 1, 0);
            faceOfDeathDef.RequiredItems.Add("Crystal", 20, 0);
            faceOfDeathDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            faceOfDeathDef.RequiredUpgradeItems.Add("Crystal", 5, 0);
            faceOfDeathDef.CraftAmount = 1;
            faceOfDeathDef.Trade.Price = 0;
            faceOfDeathDef.Trade.Stack = 0;
            faceOfDeathDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            faceOfDeathDef.Trade.Trader = ItemManager.Trader.None;

            // ── Kingsfall ─────────────────────────────────────────────────────
            var kingsfallDef = new ItemManager.Item("wowweapons", "Kingsfall_TCA", "assets");
            // Kingsfall is both an item of its own and the only ingredient of Kingsfall and
            // Anarchy below.
            kingsfallDef.Name.English("Kingsfall");
            kingsfallDef.Description.English("Holding this dagger gives you chills. How many lives has it taken?");
            kingsfallDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            kingsfallDef.RequiredItems.Add("Iron", 15, 0);
            kingsfallDef.RequiredItems.Add("Silver", 10, 0);
            kingsfallDef.RequiredItems.Add("BoneFragments", 50, 0);
            kingsfallDef.RequiredItems.Add("Crystal", 10, 0);
            kingsfallDef.RequiredUpgradeItems.Add("Silver", 5, 0);
            kingsfallDef.RequiredUpgradeItems.Add("Crystal", 5, 0);
            kingsfallDef.CraftAmount = 1;
            kingsfallDef.Trade.Price = 0;
            kingsfallDef.Trade.Stack = 0;
            kingsfallDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            kingsfallDef.Trade.Trader = ItemManager.Trader.None;

            // The paired form; it has no lifesteal entry.
            var kingsfallAnarchyDef = new ItemManager.Item("wowweapons", "KingsfallAnarchy_TCA", "assets");
            kingsfallAnarchyDef.Name.English("Kingsfall and Anarchy");
            kingsfallAnarchyDef.Description.English("A pair of chilling blades that have found themselves in countless backs.");
            kingsfallAnarchyDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // Asks for 2 Kingsfall, so the full cost is twice a single dagger: 30 Iron, 20 Silver,
            // 100 BoneFragments and 20 Crystal.
            kingsfallAnarchyDef.RequiredItems.Add("Kingsfall_TCA", 2, 0);
            // Upgrades ask for 10 Silver and 10 Crystal, twice the 5 and 5 of a single Kingsfall.
            kingsfallAnarchyDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            kingsfallAnarchyDef.RequiredUpgradeItems.Add("Crystal", 10, 0);
            kingsfallAnarchyDef.CraftAmount = 1;
            kingsfallAnarchyDef.Trade.Price = 0;
            kingsfallAnarchyDef.Trade.Stack = 0;
            kingsfallAnarchyDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            kingsfallAnarchyDef.Trade.Trader = ItemManager.Trader.None;

            // ── Grand Marshal’s Claymore ──────────────────────────────────────
            var gmcmDef = new ItemManager.Item("wowweapons", "GMCM_TCA", "assets");
            // Grand Marshal's Claymore and High Warlord's Greatsword share an identical Forge
            // recipe and upgrade cost.
            gmcmDef.Name.English("Grand Marshal’s Claymore");
            gmcmDef.Description.English("The proud standard of the Alliance's greatest champions. Every mark upon its steel speaks of duty fulfilled.");
            gmcmDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            gmcmDef.RequiredItems.Add("Iron", 15, 0);
            gmcmDef.RequiredItems.Add("Silver", 10, 0);
            gmcmDef.RequiredItems.Add("BlackMetal", 15, 0);
            gmcmDef.RequiredItems.Add("Bronze", 10, 0);
            gmcmDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            gmcmDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            gmcmDef.CraftAmount = 1;
            gmcmDef.Trade.Price = 0;
            gmcmDef.Trade.Stack = 0;
            gmcmDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            gmcmDef.Trade.Trader = ItemManager.Trader.None;

            // ── High Warlord’s Greatsword ─────────────────────────────────────
            var hwgsDef = new ItemManager.Item("wowweapons", "HWGS_TCA", "assets");
            // Same recipe and upgrade cost as Grand Marshal's Claymore; only prefab, name and
            // description differ.
            hwgsDef.Name.English("High Warlord’s Greatsword");
            hwgsDef.Description.English("The brutal standard of the Horde's greatest champions. Every scar upon its steel was earned in glorious conquest.");
            hwgsDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            hwgsDef.RequiredItems.Add("Iron", 15, 0);
            hwgsDef.RequiredItems.Add("Silver", 10, 0);
            hwgsDef.RequiredItems.Add("BlackMetal", 15, 0);
            hwgsDef.RequiredItems.Add("Bronze", 10, 0);
            hwgsDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            hwgsDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            hwgsDef.CraftAmount = 1;
            hwgsDef.Trade.Price = 0;
            hwgsDef.Trade.Stack = 0;
            hwgsDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            hwgsDef.Trade.Trader = ItemManager.Trader.None;

            // ── Chromatically Tempered Sword ──────────────────────────────────
            var ctsDef = new ItemManager.Item("wowweapons", "CTS_TCA", "assets");
            // Forge item whose cost mixes Silver and Iron with freeze glands and surtling cores.
            ctsDef.Name.English("Chromatically Tempered Sword");
            ctsDef.Description.English("The edge glimmers with impossible colors, each one a mark left by a different flame.");
            ctsDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            ctsDef.RequiredItems.Add("Silver", 15, 0);
            ctsDef.RequiredItems.Add("Iron", 15, 0);
            ctsDef.RequiredItems.Add("FreezeGland", 5, 0);
            ctsDef.RequiredItems.Add("SurtlingCore", 5, 0);
            ctsDef.RequiredUpgradeItems.Add("Silver", 10, 0);
            ctsDef.RequiredUpgradeItems.Add("Iron", 5, 0);
            ctsDef.CraftAmount = 1;
            ctsDef.Trade.Price = 0;
            ctsDef.Trade.Stack = 0;
            ctsDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            ctsDef.Trade.Trader = ItemManager.Trader.None;

            // ── Doom and Chaos ────────────────────────────────────────────────
            var dceDef = new ItemManager.Item("wowweapons", "DCE_TCA", "assets");
            // No lifesteal entry is made for this item.
            dceDef.Name.English("Doom and Chaos");
            dceDef.Description.English("A pair of vicious axes from the depths of Blackwing Lair.");
            dceDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            dceDef.RequiredItems.Add("Iron", 15, 0);
            dceDef.RequiredItems.Add("Bronze", 10, 0);
            dceDef.RequiredItems.Add("SurtlingCore", 4, 0);
            // Two TrophyHatchling per craft, the same count as in Ashkandi's recipe.
            dceDef.RequiredItems.Add("TrophyHatchling", 2, 0);
            dceDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            dceDef.RequiredUpgradeItems.Add("Bronze", 10, 0);
            dceDef.CraftAmount = 1;
            dceDef.Trade.Price = 0;
            dceDef.Trade.Stack = 0;
            dceDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            dceDef.Trade.Trader = ItemManager.Trader.None;

            // ── Valajar Dragonslayers ─────────────────────────────────────────
            var valajarAxesDef = new ItemManager.Item("wowweapons", "ValajarAxes_TCA", "assets");
            // Valajar Dragonslayers uses an inline description here.
            valajarAxesDef.Name.English("Valajar Dragonslayers");
            valajarAxesDef.Description.English("The axes of Odyn’s chosen warrior.");
            valajarAxesDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            valajarAxesDef.RequiredItems.Add("Iron", 20, 0);
            valajarAxesDef.RequiredItems.Add("Bronze", 20, 0);
            valajarAxesDef.RequiredItems.Add("FlametalNew", 20, 0);
            // One TrophyDragonQueen per craft.
            valajarAxesDef.RequiredItems.Add("TrophyDragonQueen", 1, 0);
            valajarAxesDef.RequiredUpgradeItems.Add("Iron", 20, 0);
            valajarAxesDef.RequiredUpgradeItems.Add("Bronze", 10, 0);
            valajarAxesDef.CraftAmount = 1;
            valajarAxesDef.Trade.Price = 0;
            valajarAxesDef.Trade.Stack = 0;
            valajarAxesDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            valajarAxesDef.Trade.Trader = ItemManager.Trader.None;
            // Bound with the same 3 percent default and 0 to 100 range; the value lands in
            // valajaraxesLifestealPercent.
            valajaraxesLifestealPercent = config("Lifesteal", "Valajar Dragonslayers Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Valajar Waraxes.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Bonereaver’s Edge ─────────────────────────────────────────────
            var breDef = new ItemManager.Item("wowweapons", "BRE_TCA", "assets");
            // No lifesteal entry is made for this item.
            breDef.Name.English("Bonereaver’s Edge");
            breDef.Description.English("A jagged greatsword forged to split armor and shatter bone with equal ease.");
            breDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            breDef.RequiredItems.Add("Iron", 20, 0);
            breDef.RequiredItems.Add("Bronze", 10, 0);
            breDef.RequiredItems.Add("ElderBark", 10, 0);
            // Three TrophySkeleton per craft.
            breDef.RequiredItems.Add("TrophySkeleton", 3, 0);
            breDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            breDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            breDef.CraftAmount = 1;
            breDef.Trade.Price = 0;
            breDef.Trade.Stack = 0;
            breDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            breDef.Trade.Trader = ItemManager.Trader.None;

            // ── Quel’Serrar ───────────────────────────────────────────────────
            var qsDef = new ItemManager.Item("wowweapons", "QS_TCA", "assets");
            // No lifesteal entry is made for this item.
            qsDef.Name.English("Quel’Serrar");
            qsDef.Description.English("The High Blade.");
            qsDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            qsDef.RequiredItems.Add("Iron", 20, 0);
            qsDef.RequiredItems.Add("Bronze", 10, 0);
            qsDef.RequiredItems.Add("FineWood", 5, 0);
            // A SilverNecklace is consumed as an ingredient.
            qsDef.RequiredItems.Add("SilverNecklace", 1, 0);
            qsDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            qsDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            qsDef.CraftAmount = 1;
            qsDef.Trade.Price = 0;
            qsDef.Trade.Stack = 0;
            qsDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            qsDef.Trade.Trader = ItemManager.Trader.None;

            // ── Ironfoe ───────────────────────────────────────────────────────
            var ironfoeDef = new ItemManager.Item("wowweapons", "Ironfoe_TCA", "assets");
            // Only three crafting ingredients, where most recipes here list four.
            ironfoeDef.Name.English("Ironfoe");
            ironfoeDef.Description.English("A sacred artifact of the Dark Iron Dwarves. A masterfully crafted hammer.");
            ironfoeDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            ironfoeDef.RequiredItems.Add("Iron", 20, 0);
            ironfoeDef.RequiredItems.Add("Bronze", 10, 0);
            ironfoeDef.RequiredItems.Add("LeatherScraps", 10, 0);
            ironfoeDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            ironfoeDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            ironfoeDef.CraftAmount = 1;
            ironfoeDef.Trade.Price = 0;
            ironfoeDef.Trade.Stack = 0;
            ironfoeDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            ironfoeDef.Trade.Trader = ItemManager.Trader.None;

            // ── Perdition’s Blade ─────────────────────────────────────────────
            var pbDef = new ItemManager.Item("wowweapons", "PB_TCA", "assets");
            // Perdition's Blade is both an item of its own and the only ingredient of Blades of
            // Perdition below.
            pbDef.Name.English("Perdition’s Blade");
            pbDef.Description.English("This blade burns with malice.");
            pbDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            pbDef.RequiredItems.Add("Iron", 10, 0);
            pbDef.RequiredItems.Add("Silver", 10, 0);
            pbDef.RequiredItems.Add("SurtlingCore", 6, 0);
            pbDef.RequiredItems.Add("TrophySurtling", 1, 0);
            pbDef.RequiredUpgradeItems.Add("Iron", 5, 0);
            pbDef.RequiredUpgradeItems.Add("SurtlingCore", 2, 0);
            pbDef.CraftAmount = 1;
            pbDef.Trade.Price = 0;
            pbDef.Trade.Stack = 0;
            pbDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            pbDef.Trade.Trader = ItemManager.Trader.None;

            // ── Blades of Perdition ───────────────────────────────────────────
            var pbdwDef = new ItemManager.Item("wowweapons", "PBDW_TCA", "assets");
            // The paired form, also crafted at the Forge.
            pbdwDef.Name.English("Blades of Perdition");
            pbdwDef.Description.English("A pair of burning blades from the heart of Blackrock Mountain.");
            pbdwDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            // Two Perdition's Blades per craft: 20 Iron, 20 Silver, 12 SurtlingCore and 2
            // TrophySurtling in total, all at the Forge.
            pbdwDef.RequiredItems.Add("PB_TCA", 2, 0);
            pbdwDef.RequiredUpgradeItems.Add("Iron", 10, 0);
            pbdwDef.RequiredUpgradeItems.Add("SurtlingCore", 2, 0);
            pbdwDef.CraftAmount = 1;
            pbdwDef.Trade.Price = 0;
            pbdwDef.Trade.Stack = 0;
            pbdwDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            pbdwDef.Trade.Trader = ItemManager.Trader.None;

            // ── Arcanite Reaper ───────────────────────────────────────────────
            var arDef = new ItemManager.Item("wowweapons", "AR_TCA", "assets");
            // Uses only Bronze, Tin and Copper plus three skeleton trophies.
            arDef.Name.English("Arcanite Reaper");
            arDef.Description.English("A brutal edge of gleaming metal. There is nothing subtle about its purpose.");
            arDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            arDef.RequiredItems.Add("Bronze", 20, 0);
            arDef.RequiredItems.Add("Tin", 10, 0);
            arDef.RequiredItems.Add("Copper", 10, 0);
            arDef.RequiredItems.Add("TrophySkeleton", 3, 0);
            arDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            arDef.RequiredUpgradeItems.Add("Tin", 5, 0);
            arDef.CraftAmount = 1;
            arDef.Trade.Price = 0;
            arDef.Trade.Stack = 0;
            arDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            arDef.Trade.Trader = ItemManager.Trader.None;

            // ── Dal’Rend’s Sacred Charge ──────────────────────────────────────
            var dscDef = new ItemManager.Item("wowweapons", "DSC_TCA", "assets");
            // Dal'Rend's Sacred Charge and Tribal Guardian share the same crafting list.
            dscDef.Name.English("Dal’Rend’s Sacred Charge");
            dscDef.Description.English("The sacred charge of Dal’Rend.");
            dscDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            dscDef.RequiredItems.Add("Bronze", 20, 0);
            dscDef.RequiredItems.Add("Tin", 10, 0);
            dscDef.RequiredItems.Add("Copper", 10, 0);
            dscDef.RequiredItems.Add("FineWood", 5, 0);
            dscDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            dscDef.RequiredUpgradeItems.Add("Copper", 5, 0);
            dscDef.CraftAmount = 1;
            dscDef.Trade.Price = 0;
            dscDef.Trade.Stack = 0;
            dscDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            dscDef.Trade.Trader = ItemManager.Trader.None;

            // ── Dal’Rend’s Tribal Guardian ────────────────────────────────────
            var dtgDef = new ItemManager.Item("wowweapons", "DTG_TCA", "assets");
            // Same crafting list as the Sacred Charge; only the upgrade differs, using Tin instead
            // of Copper.
            dtgDef.Name.English("Dal’Rend’s Tribal Guardian");
            dtgDef.Description.English("The tribal guardian of Dal’Rend.");
            dtgDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            dtgDef.RequiredItems.Add("Bronze", 20, 0);
            dtgDef.RequiredItems.Add("Tin", 10, 0);
            dtgDef.RequiredItems.Add("Copper", 10, 0);
            dtgDef.RequiredItems.Add("FineWood", 5, 0);
            dtgDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            dtgDef.RequiredUpgradeItems.Add("Tin", 5, 0);
            dtgDef.CraftAmount = 1;
            dtgDef.Trade.Price = 0;
            dtgDef.Trade.Stack = 0;
            dtgDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            dtgDef.Trade.Trader = ItemManager.Trader.None;

            // ── Draconian Deflector ───────────────────────────────────────────
            var draconianDef = new ItemManager.Item("wowweapons", "DraconianDeflector_TCA", "assets");
            // Forge recipe in the same Bronze, Copper and Tin tier as the Dal'Rend items.
            draconianDef.Name.English("Draconian Deflector");
            draconianDef.Description.English("A shield worthy of a warrior. It has seen countless battles.");
            draconianDef.Crafting.Add(ItemManager.CraftingTable.Forge, 1);
            draconianDef.RequiredItems.Add("Bronze", 10, 0);
            draconianDef.RequiredItems.Add("Copper", 10, 0);
            draconianDef.RequiredItems.Add("Tin", 10, 0);
            draconianDef.RequiredItems.Add("LeatherScraps", 10, 0);
            draconianDef.RequiredUpgradeItems.Add("Bronze", 5, 0);
            draconianDef.RequiredUpgradeItems.Add("Copper", 5, 0);
            draconianDef.CraftAmount = 1;
            draconianDef.Trade.Price = 0;
            draconianDef.Trade.Stack = 0;
            draconianDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            draconianDef.Trade.Trader = ItemManager.Trader.None;

            // ── Atiesh ────────────────────────────────────────────────────────
            var atieshDef = new ItemManager.Item("wowweapons", "AtieshMage_TCA", "assets");
            // Atiesh and Fallen Atiesh are the two items in Awake made at the MageTable.
            atieshDef.Name.English("Atiesh");
            atieshDef.Description.English("Greatstaff of the Guardian of Tirisfal.");
            atieshDef.Crafting.Add(ItemManager.CraftingTable.MageTable, 1);
            // 40 YggdrasilWood and 50 Eitr are the largest counts in this recipe.
            atieshDef.RequiredItems.Add("YggdrasilWood", 40, 0);
            atieshDef.RequiredItems.Add("DragonTear", 1, 0);
            atieshDef.RequiredItems.Add("MoltenCore", 4, 0);
            atieshDef.RequiredItems.Add("Eitr", 50, 0);
            atieshDef.RequiredUpgradeItems.Add("Eitr", 10, 0);
            atieshDef.RequiredUpgradeItems.Add("YggdrasilWood", 10, 0);
            atieshDef.CraftAmount = 1;
            atieshDef.Trade.Price = 0;
            atieshDef.Trade.Stack = 0;
            atieshDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            atieshDef.Trade.Trader = ItemManager.Trader.None;

            // ── Fallen Atiesh ─────────────────────────────────────────────────
            var atieshWarlockDef = new ItemManager.Item("wowweapons", "AtieshWarlock_TCA", "assets");
            // Mirrors Atiesh with Blackwood in place of YggdrasilWood and YagluthDrop in place of
            // DragonTear; MoltenCore and Eitr counts are the same.
            atieshWarlockDef.Name.English("Fallen Atiesh");
            atieshWarlockDef.Description.English("Greatstaff of the Fallen Guardian of Tirisfal.");
            atieshWarlockDef.Crafting.Add(ItemManager.CraftingTable.MageTable, 1);
            atieshWarlockDef.RequiredItems.Add("Blackwood", 40, 0);
            atieshWarlockDef.RequiredItems.Add("YagluthDrop", 1, 0);
            atieshWarlockDef.RequiredItems.Add("MoltenCore", 4, 0);
            atieshWarlockDef.RequiredItems.Add("Eitr", 50, 0);
            atieshWarlockDef.RequiredUpgradeItems.Add("Eitr", 10, 0);
            atieshWarlockDef.RequiredUpgradeItems.Add("Blackwood", 10, 0);
            atieshWarlockDef.CraftAmount = 1;
            atieshWarlockDef.Trade.Price = 0;
            atieshWarlockDef.Trade.Stack = 0;
            atieshWarlockDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            atieshWarlockDef.Trade.Trader = ItemManager.Trader.None;

            // ── Fangs of the Father ───────────────────────────────────────────
            var fangsDef = new ItemManager.Item("wowweapons", "Fangs_TCA", "assets");
            // Fangs of the Father uses FangsBaseDescription.
            fangsDef.Name.English("Fangs of the Father");
            fangsDef.Description.English(FangsBaseDescription);
            fangsDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            // One FaderDrop per craft.
            fangsDef.RequiredItems.Add("FaderDrop", 1, 0);
            fangsDef.RequiredItems.Add("FlametalNew", 20, 0);
            fangsDef.RequiredItems.Add("BlackMetal", 20, 0);
            fangsDef.RequiredItems.Add("BonemawSerpentTooth", 15, 0);
            fangsDef.RequiredUpgradeItems.Add("FlametalNew", 5, 0);
            fangsDef.RequiredUpgradeItems.Add("BlackMetal", 10, 0);
            fangsDef.CraftAmount = 1;
            fangsDef.Trade.Price = 0;
            fangsDef.Trade.Stack = 0;
            fangsDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            fangsDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Fangs of the Father Lifesteal %".
            fangsLifestealPercent = config("Lifesteal", "Fangs of the Father Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Fangs of the Father.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // ── Sulfuras, Hand of Ragnaros ────────────────────────────────────
            var sulfurasDef = new ItemManager.Item("wowweapons", "Sulfuras_TCA", "assets");
            // Sulfuras uses SulfurasBaseDescription.
            sulfurasDef.Name.English("Sulfuras, Hand of Ragnaros");
            sulfurasDef.Description.English(SulfurasBaseDescription);
            sulfurasDef.Crafting.Add(ItemManager.CraftingTable.BlackForge, 1);
            sulfurasDef.RequiredItems.Add("FlametalNew", 20, 0);
            // MoltenCore appears here (4) and in its upgrade list (2), as well as in both Atiesh
            // recipes.
            sulfurasDef.RequiredItems.Add("MoltenCore", 4, 0);
            sulfurasDef.RequiredItems.Add("TrophySurtling", 1, 0);
            sulfurasDef.RequiredItems.Add("TrophySkeletonHildir", 1, 0);
            // Upgrades use SurtlingCore and MoltenCore, neither of which is FlametalNew.
            sulfurasDef.RequiredUpgradeItems.Add("SurtlingCore", 10, 0);
            sulfurasDef.RequiredUpgradeItems.Add("MoltenCore", 2, 0);
            sulfurasDef.CraftAmount = 1;
            sulfurasDef.Trade.Price = 0;
            sulfurasDef.Trade.Stack = 0;
            sulfurasDef.Trade.RequiredGlobalKey = "defeated_bonemass";
            sulfurasDef.Trade.Trader = ItemManager.Trader.None;
            // Key "Sulfuras Lifesteal %", the last lifesteal entry bound.
            sulfurasLifestealPercent = config("Lifesteal", "Sulfuras Lifesteal %", 3f,
                new ConfigDescription("Percent of damage dealt healed back to the wielder when hitting with Sulfuras.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // Bound after every item in its own group; with the default 80, the entry's text gives
            // the remaining 20 percent as the failure chance. It shares the 0 to 100 clamp of the
            // lifesteal entries.
            forgeUpgradeSuccessChance = config("Forge of Potential", "Upgrade Success Chance %", 80f,
                new ConfigDescription("Percent chance that using an idol to upgrade a Forge of Potential weapon/armor succeeds. The remaining percent is the failure chance — on failure, the idol is consumed but the item is returned completely unchanged.",
                    new AcceptableValueRange<float>(0f, 100f)));

            // Registers the extra prefabs from the same "wowweapons" bundle and "assets" folder
            // the items load from; this runs after all item definitions and before Harmony
            // patching.
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Frostmourne_hit", false);
            // Each line pairs the bundle lookup with one prefab name and passes false as the last
            // argument.
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Doomhammer_lightninghit", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "ArcaneMissile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_CorruptedAshbringer", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_BlueGold1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Shadowmourne2hSpecial", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_shockwaveWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_battleaxe_swing_woshWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "frostmourne_projectile1h", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_OrangeGold1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Warglaives", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "vfx_Thoridal_fire1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_rock_destroyed1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Pink1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "ThunderfuryProjectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "ChainLightning1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Soul1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "vfx_troll_rock_destroyed1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_GoldBlue1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Gorehowl", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Doomhammer_Lightning", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "IceFogFrostmourne", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "IceFogShadowmourne", false);
            // Each name must equal a prefab name inside the bundle; renaming a prefab in the
            // bundle needs the matching string here.
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Shadowmourne_projectile1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Gressil", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_LichCall1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Unique_FrostmourneHit", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sulfuras_projectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Red1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_club_swingWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "arcanemissilehit", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_LightBlue1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Ellemayne", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_bow_fireWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Cyan1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Ashbringer", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Shadowmourne", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Flames1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Frostmourne1HImpact", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_axe_hitWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_ArcaniteReaper", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "WarglaiveProjectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Frostmourne", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshmage_blast", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "WakeOfAshes", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Green1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "fangs_projectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshwarlock_blastlaunch", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Blue1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Frostmourne_Slice", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "IceFogFrostmourne1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_wood_blockedWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshwarlock_blastexplosion1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "IceFog2", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Orange1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_CorruptedAshbringer", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_battleaxe_hitWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Thoridal_projectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Gorehowl", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "ThunderfuryExplosion", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshwarlock_bolt", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "shockwave", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshwarlock_boltexplosion", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_sword_hitWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_club_hitWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "ShadowsEdge2hSpecial", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "HolyWave", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Blue1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Silver1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "vfx_BlackBow_fire1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_metal_shield_blockedWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_Lichcrush1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_RedGold1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_LichShatter1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_metal_blockedWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "WarglaiveExplosion", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Doomhammer", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Thoridal", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "WakeOfCorruptedAshes", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "FrostHit2", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "fx_sulfuras_demolisher_hit1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshmage_launch", false);
            // The "(1)" is part of the prefab name and must be kept as written.
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "embers(1)", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_sword_swingWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Special_FrostmourneExplosion", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "ShadowsEdge_projectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Green1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "fx_chainlightning_spread1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Block_Silver1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "frostmourne_projectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "vfx_Frostmourneblock", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Shalamayne", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshwarlock_blast1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Frostmourne2hSpecial1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "RockSlam", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshwarlock_boltlaunch1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_Lichslice1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_Lichslice2", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "fire", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Thoridal", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "RockSlamProjectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_bomb_throwWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Doomhammer", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Gressil", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_LightningBlueTF", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "vfx_Ashbringerblock", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "atieshmage_blastexplosion", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "IceFog1", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_kromsword_swingWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Hit_Ashkandi", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "FangsExplosion", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_bow_drawWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_icestaff_startWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_arrow_hitWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "sfx_thunderWW", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "Deathwhisper_projectile", false);
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "vfx_Deathwhisper_fire", false);
            // The last registration in the list; any further prefab from the bundle that needs
            // registering goes with the others.
            ItemManager.PrefabManager.RegisterPrefab(ItemManager.PrefabManager.RegisterAssetBundle("wowweapons",  "assets"), "BladesoftheFallenPrince_projectile", false);

            // The assembly holding this class; PatchAll scans it for classes carrying Harmony
            // patch attributes.
            var assembly = Assembly.GetExecutingAssembly();
            // Patches are applied under the ModGUID id only after every item and prefab has been
            // registered.
            _harmony.PatchAll(assembly);
            // Started last, once all entries exist, so a reload triggered by a file change has
            // every setting to update.
            SetupWatcher();
        }

        /// <summary>
        /// Unity calls this when the plugin's object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            // Writes every bound entry with its current value back to the config file.
            Config.Save();
        }

        /// <summary>
        /// Assigned once in SetupWatcher.
        /// </summary>
        private FileSystemWatcher? _watcher;

        private void SetupWatcher()
        {
            // The watcher is filtered to this plugin's own config file name, so edits to other
            // configs in the same folder do not trigger a reload.
            // The plugin holds the watcher, so a garbage collection doesn't end the watching.
            FileSystemWatcher watcher = _watcher = new(Paths.ConfigPath, ConfigFileName);
            // Changed, Created and Renamed all go to the same handler, so saving by overwrite, by
            // delete-and-create, or by renaming a temporary file into place each triggers a
            // reload.
            watcher.Changed += ReadConfigValues;
            watcher.Created += ReadConfigValues;
            watcher.Renamed += ReadConfigValues;
            // Subfolders of the config folder are watched as well, with the same file-name filter.
            watcher.IncludeSubdirectories = true;
            // BepInEx's ThreadingHelper routes the callbacks onto Unity's main thread, where
            // Config.Reload and any SettingChanged handlers can touch game objects.
            watcher.SynchronizingObject = ThreadingHelper.SynchronizingObject;
            // Set last so no event can fire before the handlers and thread routing are in place.
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Reloads the whole config from disk in response to any of the three watcher events; the
        /// event arguments are not inspected.
        /// </summary>
        private void ReadConfigValues(object sender, FileSystemEventArgs e)
        {
            // A rename away or a deletion also raises events; if the file is gone there is nothing
            // to read, so the handler returns and the current values stay as they are.
            if (!File.Exists(ConfigFileFullPath)) return;
            try
            {
                // Logged at debug level, so it shows only when the log level includes debug
                // messages.
                WowWeaponsLogger.LogDebug("ReadConfigValues called");
                // Re-reads every entry from the file, clamping values that fall outside an entry's
                // range.
                Config.Reload();
            }
            catch
            {
                // Any exception from the reload, such as a malformed value, is logged here instead
                // of propagating out of the event handler.
                WowWeaponsLogger.LogError($"There was an issue loading your {ConfigFileName}");
                WowWeaponsLogger.LogError("Please check your config entries for spelling and format!");
            }
        }

        #region ConfigOptions

        /// <summary>
        /// Each setting in Awake is created through this overload or the string one below. It
        /// appends a sync marker to the description, binds the entry under group and name,
        /// registers it with ServerSync and sets whether the server's value applies. Example: the
        /// Ashbringer text "Percent of damage ... Ashbringer." is saved as "... Ashbringer. [Synced
        /// with Server]".
        /// </summary>
        private ConfigEntry<T> config<[UsedImplicitly] T>(string group, string name, T value, ConfigDescription description, bool synchronizedSetting = true)
        {
            // A new ConfigDescription is built because its text cannot be changed after
            // construction; AcceptableValues and Tags are copied over so the 0 to 100 range still
            // clamps.
            ConfigDescription extendedDescription =
                new(
                    description.Description +
                    (synchronizedSetting ? " [Synced with Server]" : " [Not Synced with Server]"),
                    description.AcceptableValues, description.Tags);
            // Bind reads any value already stored in the file for this group and name, falling
            // back to the default given here.
            ConfigEntry<T> configEntry = Config.Bind(group, name, value, extendedDescription);

            // Every entry is handed to ServerSync, synced or not; the flag on the next line
            // decides whether it is synchronized.
            SyncedConfigEntry<T> syncedConfigEntry = ConfigSync.AddConfigEntry(configEntry);
            // With false the entry stays local and its description ends in " [Not Synced with
            // Server]"; no call in this class passes false.
            syncedConfigEntry.SynchronizedConfig = synchronizedSetting;

            // Returns the BepInEx entry rather than the ServerSync wrapper, so callers read Value
            // directly.
            return configEntry;
        }

        /// <summary>
        /// Convenience form for a plain-text description with no range: it wraps the string in a
        /// ConfigDescription and forwards to the main overload. The lock entry in Awake uses this
        /// path.
        /// </summary>
        private ConfigEntry<T> config<T>(string group, string name, T value, string description, bool synchronizedSetting = true) =>
            config(group, name, value, new ConfigDescription(description), synchronizedSetting);

        #endregion
    }
}
