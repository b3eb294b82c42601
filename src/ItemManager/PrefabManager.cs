using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using JetBrains.Annotations;
using UnityEngine;

#nullable enable
namespace ItemManager;

[PublicAPI]
public static class PrefabManager
{
	private static readonly Dictionary<string, AssetBundle> bundleCache = new();
	internal static readonly List<GameObject> ObjectDBPrefabs = new();
	internal static readonly List<GameObject> ZNetScenePrefabs = new();

	/// <summary>
	/// ItemManager patches the game itself, once, so that every plug-in that uses it gets its items,
	/// prefabs, conversions and localization into the game.
	/// </summary>
	static PrefabManager()
	{
		Harmony harmony = new("org.bepinex.helpers.ItemManager");
		harmony.Patch(AccessTools.DeclaredMethod(typeof(ObjectDB), nameof(ObjectDB.Awake)), postfix: new HarmonyMethod(AccessTools.DeclaredMethod(typeof(PrefabManager), nameof(Patch_ObjectDBAwake)), Priority.VeryHigh));
		harmony.Patch(AccessTools.DeclaredMethod(typeof(ZNetScene), nameof(ZNetScene.Awake)), postfix: new HarmonyMethod(AccessTools.DeclaredMethod(typeof(PrefabManager), nameof(Patch_ZNetSceneAwake)), Priority.VeryHigh));
		harmony.Patch(AccessTools.DeclaredMethod(typeof(Localization), nameof(Localization.SetupLanguage)), postfix: new HarmonyMethod(AccessTools.DeclaredMethod(typeof(LocalizationHelpers), nameof(LocalizationHelpers.LocalizationPostfix))));
		harmony.Patch(AccessTools.DeclaredMethod(typeof(Localization), nameof(Localization.SetupLanguage)), postfix: new HarmonyMethod(AccessTools.DeclaredMethod(typeof(LocalizeKey), nameof(LocalizeKey.AddWords))));
	}

	/// <summary>Loads the asset bundle embedded in the plug-in's assembly as "folder.file", once per name.</summary>
	public static AssetBundle RegisterAssetBundle(string assetBundleFileName, string folderName = "assets")
	{
		string resource = folderName + "." + assetBundleFileName;
		if (!bundleCache.TryGetValue(resource, out AssetBundle? assets))
		{
			using System.IO.Stream stream = typeof(PrefabManager).Assembly.GetManifestResourceStream(resource)!;
			bundleCache[resource] = assets = AssetBundle.LoadFromStream(stream);
		}

		return assets;
	}

	/// <summary>Puts the prefab into ZNetScene when it wakes, and into ObjectDB too when addToObjectDb is set.</summary>
	public static GameObject RegisterPrefab(AssetBundle assets, string prefabName, bool addToObjectDb = false)
	{
		GameObject prefab = assets.LoadAsset<GameObject>(prefabName);
		(addToObjectDb ? ObjectDBPrefabs : ZNetScenePrefabs).Add(prefab);
		return prefab;
	}

	private static void Patch_ObjectDBAwake(ObjectDB __instance)
	{
		// The game also wakes an empty ObjectDB before its items are registered; that pass is skipped.
		if (__instance.m_items.Count == 0) return;
		foreach (GameObject prefab in ObjectDBPrefabs.Where(p => !__instance.m_items.Contains(p)))
		{
			__instance.m_items.Add(prefab);
			Item.registeredItems.FirstOrDefault(i => i.Prefab == prefab)?.AddToObjectDB(__instance);
		}
	}

	private static void Patch_ZNetSceneAwake(ZNetScene __instance)
	{
		__instance.m_prefabs.AddRange(ObjectDBPrefabs.Concat(ZNetScenePrefabs).Where(p => !__instance.m_prefabs.Contains(p)));
	}
}
