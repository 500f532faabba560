// Stand-in for the NuGet package Xam.Plugins.Settings, which the package registry does not serve
// here. The values live in a plain "key=value" text file, so they last from one run to the next:
// the file named by the environment variable BTGL_SETTINGS_FILE, else settings.txt in the
// application data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        class FileSettings : ISettings
        {
            static string FilePath
            {
                get
                {
                    return Environment.GetEnvironmentVariable("BTGL_SETTINGS_FILE")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "BTgl", "settings.txt");
                }
            }

            Dictionary<string, string> Read()
            {
                if (!File.Exists(FilePath))
                {
                    return new Dictionary<string, string>();
                }
                return File.ReadAllLines(FilePath)
                    .Select(line => line.Split(new[] { '=' }, 2))
                    .Where(parts => parts.Length == 2)
                    .ToDictionary(parts => parts[0], parts => Uri.UnescapeDataString(parts[1]));
            }

            public string GetValueOrDefault(string key, string defaultValue)
            {
                return Read().TryGetValue(key, out var value) ? value : defaultValue;
            }

            public bool AddOrUpdateValue(string key, string value)
            {
                var values = Read();
                values[key] = value ?? string.Empty;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + Uri.EscapeDataString(pair.Value)));
                return true;
            }
        }
    }
}
