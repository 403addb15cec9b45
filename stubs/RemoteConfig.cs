// Stands in for Unity Remote Config (Unity.RemoteConfig): the values come from a flat JSON object in
// the file named by the environment variable REMOTECONFIG_PATH (default remoteconfig.json in the
// working folder); a missing file gives an empty config.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Unity.RemoteConfig
{
    public struct ConfigResponse
    {
    }

    public class RuntimeConfig
    {
        readonly Dictionary<string, JsonElement> values;

        internal RuntimeConfig(Dictionary<string, JsonElement> values)
        {
            this.values = values;
        }

        public bool GetBool(string key, bool defaultValue = false) =>
            values.TryGetValue(key, out JsonElement v) && (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) ? v.GetBoolean() : defaultValue;

        public float GetFloat(string key, float defaultValue = 0) =>
            values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;

        public string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
    }

    public static class ConfigManager
    {
        public static RuntimeConfig appConfig { get; private set; } = new RuntimeConfig(new Dictionary<string, JsonElement>());

        public static event Action<ConfigResponse> FetchCompleted;

        /// <summary>
        /// Ignores both attribute arguments, reads a local file and raises FetchCompleted before
        /// returning. The real ConfigManager sends the attributes to Unity's servers and raises the
        /// event later, once the response arrives.
        /// </summary>
        public static void FetchConfigs<T, T2>(T userAttributes, T2 appAttributes)
        {
            string path = Environment.GetEnvironmentVariable("REMOTECONFIG_PATH");
            if (string.IsNullOrEmpty(path))
            {
                path = "remoteconfig.json";
            }
            Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
            if (File.Exists(path))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        values[p.Name] = p.Value.Clone();
                    }
                }
            }
            appConfig = new RuntimeConfig(values);
            FetchCompleted?.Invoke(new ConfigResponse());
        }
    }
}
