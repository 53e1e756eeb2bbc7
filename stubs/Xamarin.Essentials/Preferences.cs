// Stands in for Xamarin.Essentials.Preferences. Real work: keeps the values in a JSON file,
// "preferences.json", in the folder named by the EVVOTIX_DATA_DIR environment variable, or else
// in an "Evvotix" folder under the system temp folder, so they survive a restart of the host.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private const string DataDirVariable = "EVVOTIX_DATA_DIR";
        private const string FileName = "preferences.json";
        private static readonly object gate = new object();

        public static bool ContainsKey(string key)
        {
            lock (gate)
            {
                return Load().ContainsKey(key);
            }
        }

        /// <summary>
        /// Returns the stored string, or defaultValue when the key is missing. A value stored
        /// with another type throws InvalidOperationException, as on a device.
        /// </summary>
        public static string Get(string key, string defaultValue)
        {
            lock (gate)
            {
                JsonNode node = Load()[key];
                return node == null ? defaultValue : node.GetValue<string>();
            }
        }

        /// <summary>
        /// Returns the stored number, or defaultValue when the key is missing. A value stored
        /// with another type throws InvalidOperationException, as on a device.
        /// </summary>
        public static int Get(string key, int defaultValue)
        {
            lock (gate)
            {
                JsonNode node = Load()[key];
                return node == null ? defaultValue : node.GetValue<int>();
            }
        }

        /// <summary>Stores the string; a null value removes the key.</summary>
        public static void Set(string key, string value)
        {
            if (value == null)
            {
                Remove(key);
                return;
            }
            Store(key, JsonValue.Create(value));
        }

        public static void Set(string key, int value)
        {
            Store(key, JsonValue.Create(value));
        }

        public static void Remove(string key)
        {
            lock (gate)
            {
                JsonObject values = Load();
                if (values.Remove(key))
                {
                    Save(values);
                }
            }
        }

        private static void Store(string key, JsonNode value)
        {
            lock (gate)
            {
                JsonObject values = Load();
                values[key] = value;
                Save(values);
            }
        }

        /// <summary>The file is found again on each call, so a changed EVVOTIX_DATA_DIR takes effect.</summary>
        private static string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(DataDirVariable);
                if (string.IsNullOrWhiteSpace(folder))
                {
                    folder = Path.Combine(Path.GetTempPath(), "Evvotix");
                }
                return Path.Combine(folder, FileName);
            }
        }

        /// <summary>A missing or unreadable file counts as empty.</summary>
        private static JsonObject Load()
        {
            string path = FilePath;
            if (!File.Exists(path))
            {
                return new JsonObject();
            }
            try
            {
                return JsonNode.Parse(File.ReadAllText(path)) as JsonObject ?? new JsonObject();
            }
            catch (JsonException)
            {
                return new JsonObject();
            }
        }

        /// <summary>Writes a temporary file first and then moves it over the old one.</summary>
        private static void Save(JsonObject values)
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string temporary = path + ".tmp";
            File.WriteAllText(temporary, values.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
            File.Move(temporary, path, true);
        }
    }
}
