// Replacement for the ServerSync library: it keeps the synced entries and the locking entry. It syncs through the
// game's server, which is not here, so nothing is ever received.
using System.Collections.Generic;
using BepInEx.Configuration;

namespace ServerSync
{
    public class ConfigSync
    {
        public readonly string Name;
        public string DisplayName;
        public string CurrentVersion;
        public string MinimumRequiredVersion;
        public readonly List<ConfigEntryBase> ConfigEntries = new();
        public ConfigEntryBase LockingConfigEntry;

        public ConfigSync(string name)
        {
            Name = name;
        }

        public void AddLockingConfigEntry<T>(ConfigEntry<T> lockingConfig)
        {
            LockingConfigEntry = lockingConfig;
        }

        public SyncedConfigEntry<T> AddConfigEntry<T>(ConfigEntry<T> configEntry)
        {
            ConfigEntries.Add(configEntry);
            return new SyncedConfigEntry<T>();
        }
    }

    public class SyncedConfigEntry<T>
    {
        public bool SynchronizedConfig = true;
    }
}
