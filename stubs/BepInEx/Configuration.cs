// Stand-in for BepInEx.Configuration: a config file of sections and "key = value" lines. Bind
// writes the file, Reload reads it back into the entries (throwing on a line it can't read and
// changing nothing then), Save writes the entries' values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BepInEx.Configuration
{
	public class ConfigFile
	{
		private readonly string path;
		private readonly List<ConfigEntryBase> entries = new();
		private readonly Dictionary<(string, string), string> saved;

		public ConfigFile(string configPath)
		{
			path = configPath;
			saved = File.Exists(path) ? Read() : new();
		}

		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
		{
			ConfigEntry<T> entry = entries.OfType<ConfigEntry<T>>().FirstOrDefault(e => e.Section == section && e.Key == key);
			if (entry != null) return entry;
			entry = new ConfigEntry<T>(section, key, defaultValue, configDescription);
			if (saved.TryGetValue((section, key), out string text)) entry.BoxedValue = entry.Parse(text);
			entries.Add(entry);
			Save();
			return entry;
		}

		public void Reload()
		{
			Dictionary<(string, string), string> values = Read();
			List<(ConfigEntryBase entry, object value)> read = entries
				.Where(e => values.ContainsKey((e.Section, e.Key)))
				.Select(e => (e, e.Parse(values[(e.Section, e.Key)]))).ToList();
			foreach ((ConfigEntryBase entry, object value) in read) entry.BoxedValue = value;
		}

		public void Save()
		{
			StringBuilder text = new();
			foreach (IGrouping<string, ConfigEntryBase> section in entries.GroupBy(e => e.Section))
			{
				text.AppendLine($"[{section.Key}]").AppendLine();
				foreach (ConfigEntryBase entry in section)
					text.AppendLine($"## {entry.Description.Description}")
						.AppendLine($"{entry.Key} = {Convert.ToString(entry.BoxedValue, CultureInfo.InvariantCulture)}").AppendLine();
			}

			File.WriteAllText(path, text.ToString());
		}

		private Dictionary<(string, string), string> Read()
		{
			Dictionary<(string, string), string> values = new();
			string section = "";
			foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()))
			{
				if (line.Length == 0 || line.StartsWith('#')) continue;
				if (line.StartsWith('[') && line.EndsWith(']'))
				{
					section = line[1..^1];
					continue;
				}

				int equals = line.IndexOf('=');
				// BepInEx's own reader skips a line with no '=' instead of throwing.
				if (equals < 0) throw new FormatException($"Can't read the line '{line}' of {path}");
				values[(section, line[..equals].Trim())] = line[(equals + 1)..].Trim();
			}

			return values;
		}
	}

	public abstract class ConfigEntryBase
	{
		protected ConfigEntryBase(string section, string key, ConfigDescription description)
		{
			Section = section;
			Key = key;
			Description = description;
		}

		public string Section { get; }
		public string Key { get; }
		public ConfigDescription Description { get; }
		public abstract object BoxedValue { get; set; }
		internal abstract object Parse(string text);
	}

	public class ConfigEntry<T> : ConfigEntryBase
	{
		private T value;

		public ConfigEntry(string section, string key, T defaultValue, ConfigDescription description) : base(section, key, description) => Value = defaultValue;

		public T Value
		{
			get => value;
			// Setting Value here only clamps and stores it. BepInEx's ConfigEntry also raises
			// SettingChanged and, while SaveOnConfigSet is on (the default), saves the file.
			set => this.value = Description.AcceptableValues is null ? value : (T)Description.AcceptableValues.Clamp(value);
		}

		public override object BoxedValue
		{
			get => Value;
			set => Value = (T)value;
		}

		internal override object Parse(string text) =>
			typeof(T).IsEnum ? Enum.Parse(typeof(T), text) : Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
	}

	public class ConfigDescription
	{
		public ConfigDescription(string description, AcceptableValueBase acceptableValues = null, params object[] tags)
		{
			Description = description;
			AcceptableValues = acceptableValues;
			Tags = tags;
		}

		public string Description { get; }
		public AcceptableValueBase AcceptableValues { get; }
		public object[] Tags { get; }
	}

	public abstract class AcceptableValueBase
	{
		public abstract object Clamp(object value);
	}

	public class AcceptableValueRange<T> : AcceptableValueBase where T : IComparable
	{
		private readonly T min, max;

		public AcceptableValueRange(T minValue, T maxValue)
		{
			min = minValue;
			max = maxValue;
		}

		public override object Clamp(object value) => min.CompareTo(value) > 0 ? min : max.CompareTo(value) < 0 ? max : value;
	}
}
