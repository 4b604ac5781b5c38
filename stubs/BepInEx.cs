// Stand-in for the BepInEx loader (the host): only the members that CalsaTra calls, with a small working config file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }

        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected ConfigFile Config { get; }

        protected BaseUnityPlugin()
        {
            BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>();
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"));
        }
    }

    public static class Paths
    {
        public static string ConfigPath { get; set; }
    }

    public static class ThreadingHelper
    {
        // Unity's main-thread dispatcher is not here: events run on the thread that raises them.
        public static ISynchronizeInvoke SynchronizingObject { get; } = new SameThread();

        private class SameThread : ISynchronizeInvoke
        {
            public bool InvokeRequired => false;
            public IAsyncResult BeginInvoke(Delegate method, object[] args) => Task.Run(() => method.DynamicInvoke(args));
            public object EndInvoke(IAsyncResult result) => ((Task<object>)result).Result;
            public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
        }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        public string ConfigFilePath { get; }
        private readonly List<ConfigEntryBase> entries = new();
        private Dictionary<(string, string), string> fileValues = new();

        public ConfigFile(string configPath)
        {
            ConfigFilePath = configPath;
            Reload();
        }

        /// <summary>
        /// Binding the same section and key a second time adds another entry here, and both are
        /// saved. BepInEx instead returns the entry already bound.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
        {
            ConfigEntry<T> entry = new(section, key, defaultValue, configDescription);
            if (fileValues.TryGetValue((section, key), out string value))
                entry.SetSerializedValue(value);
            entries.Add(entry);
            Save();
            return entry;
        }

        public void Reload()
        {
            fileValues = new();
            string section = "";
            if (File.Exists(ConfigFilePath))
            {
                foreach (string rawLine in File.ReadAllLines(ConfigFilePath))
                {
                    string line = rawLine.Trim();
                    int equals = line.IndexOf('=');
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        section = line[1..^1];
                    else if (!line.StartsWith("#") && equals > 0)
                        fileValues[(section, line[..equals].Trim())] = line[(equals + 1)..].Trim();
                }
            }
            foreach (ConfigEntryBase entry in entries)
            {
                if (fileValues.TryGetValue((entry.Section, entry.Key), out string value))
                    entry.SetSerializedValue(value);
            }
        }

        public void Save()
        {
            StringBuilder text = new();
            foreach (IGrouping<string, ConfigEntryBase> section in entries.GroupBy(entry => entry.Section))
            {
                text.AppendLine($"[{section.Key}]").AppendLine();
                foreach (ConfigEntryBase entry in section)
                    text.AppendLine($"## {entry.Description.Description}").AppendLine($"{entry.Key} = {entry.BoxedValue}").AppendLine();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            File.WriteAllText(ConfigFilePath, text.ToString());
        }
    }

    public abstract class ConfigEntryBase
    {
        public string Section { get; }
        public string Key { get; }
        public ConfigDescription Description { get; }
        public abstract object BoxedValue { get; }

        protected ConfigEntryBase(string section, string key, ConfigDescription description)
        {
            Section = section;
            Key = key;
            Description = description;
        }

        // Throws where the text does not convert to the entry's type.
        public abstract void SetSerializedValue(string value);
    }

    public sealed class ConfigEntry<T> : ConfigEntryBase
    {
        /// <summary>
        /// Setting Value here only stores it: nothing clamps it to AcceptableValues, raises
        /// SettingChanged or saves the file. In BepInEx the setter does all three.
        /// </summary>
        public T Value { get; set; }
        public override object BoxedValue => Value;

        public ConfigEntry(string section, string key, T defaultValue, ConfigDescription description) : base(section, key, description)
        {
            Value = defaultValue;
        }

        /// <summary>
        /// A bad value therefore escapes from Bind or Reload, whereas BepInEx logs a warning and
        /// keeps the old value.
        /// </summary>
        public override void SetSerializedValue(string value)
        {
            Type type = typeof(T);
            Value = (T)(type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
        }
    }

    public class ConfigDescription
    {
        public string Description { get; }
        public AcceptableValueBase AcceptableValues { get; }
        public object[] Tags { get; }

        public ConfigDescription(string description, AcceptableValueBase acceptableValues = null, params object[] tags)
        {
            Description = description;
            AcceptableValues = acceptableValues;
            Tags = tags;
        }
    }

    public abstract class AcceptableValueBase
    {
        public Type ValueType { get; }

        protected AcceptableValueBase(Type valueType)
        {
            ValueType = valueType;
        }

        public abstract object Clamp(object value);
        public abstract bool IsValid(object value);
        public abstract string ToDescriptionString();
    }

    public struct KeyboardShortcut
    {
        public static readonly IEnumerable<KeyCode> AllKeyCodes = (KeyCode[])Enum.GetValues(typeof(KeyCode));
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new(sourceName);
    }

    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }

        /// <summary>
        /// Both methods write straight to the console, whereas BepInEx passes log events to its
        /// registered listeners.
        /// </summary>
        public void LogDebug(object data) => Console.WriteLine($"[Debug  :{SourceName}] {data}");
        public void LogError(object data) => Console.WriteLine($"[Error  :{SourceName}] {data}");
    }
}
