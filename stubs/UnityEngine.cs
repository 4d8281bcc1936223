// Stand-in for the parts of the Unity engine (UnityEngine) that the SDK calls, which no registry
// serves here: Debug writes to the console, JsonUtility hands on to System.Text.Json, and
// PlayerPrefs keeps its values in the JSON file that UNITY_PLAYERPREFS_FILE names (in memory only
// when it names none).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(string message) => Console.WriteLine(message);

        public static void LogWarning(string message) => Console.WriteLine(message);

        public static void LogError(string message) => Console.Error.WriteLine(message);
    }

    public static class JsonUtility
    {
        // Public fields are read by their exact names; text that is not JSON throws JsonException.
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_FILE");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            if (!string.IsNullOrEmpty(FilePath))
            {
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
            }
        }
    }
}
