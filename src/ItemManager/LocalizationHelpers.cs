/*
 * Keeps one Localization instance per language name. ForLanguage looks up the requested language,
 * or the saved one, and LocalizationPostfix moves an instance to the key of the language it was
 * given.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#nullable enable
namespace ItemManager;

public static class LocalizationHelpers
{
	/// <summary>
	///     <para>Gets an instance of the requested language.</para>
	/// </summary>
	/// <param name="language">An internal (English) name of the game language.</param>
	public static global::Localization ForLanguage(string? language = null)
	{
		if (!localizations.TryGetValue(language ?? PlayerPrefs.GetString("language", "English"), out global::Localization localization))
		{
			// A miss returns a new instance that is not cached, and it is set up only when a
			// language was named explicitly.
			localization = new global::Localization();
			if (language is not null)
			{
				localization.SetupLanguage(language);
			}
		}

		return localization;
	}

	private static readonly Dictionary<string, global::Localization> localizations = new();

	internal static void LocalizationPostfix(global::Localization __instance, string language)
	{
		string? key = localizations.FirstOrDefault(l => l.Value == __instance).Key;
		if (key is not null)
		{
			localizations.Remove(key);
		}

		if (!localizations.ContainsKey(language))
		{
			localizations.Add(language, __instance);
		}
	}
}
