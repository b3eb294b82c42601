// Stand-in for ServerSync, which syncs settings with the game's server (not to be had here): it
// keeps the entries that it is given and the locking entry.
using System.Collections.Generic;
using BepInEx.Configuration;

namespace ServerSync
{
	public class ConfigSync
	{
		public string DisplayName;
		public string CurrentVersion;
		public string MinimumRequiredVersion;
		public readonly List<OwnConfigEntryBase> allConfigs = new();
		public ConfigEntryBase LockingConfig;

		public ConfigSync(string name)
		{
		}

		public SyncedConfigEntry<T> AddConfigEntry<T>(ConfigEntry<T> configEntry)
		{
			SyncedConfigEntry<T> synced = new() { BaseConfig = configEntry };
			allConfigs.Add(synced);
			return synced;
		}

		public void AddLockingConfigEntry<T>(ConfigEntry<T> lockingConfig) => LockingConfig = lockingConfig;
	}

	public abstract class OwnConfigEntryBase
	{
		public ConfigEntryBase BaseConfig;
		public bool SynchronizedConfig = true;
	}

	public class SyncedConfigEntry<T> : OwnConfigEntryBase
	{
	}
}
