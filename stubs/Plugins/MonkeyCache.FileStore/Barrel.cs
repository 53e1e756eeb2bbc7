// Stand-in for MonkeyCache.FileStore: a cache kept as files.
// Does real work: one JSON file per key, holding the key, the expiry time and the data, in a
// folder named after ApplicationId under EVVOTIX_DATA_DIR (or the system temp folder).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MonkeyCache.FileStore
{
    public class Barrel : IBarrel
    {
        private static readonly object Sync = new object();

        /// <summary>Names the folder of the cache; must be set before the first use.</summary>
        public static string ApplicationId { get; set; }

        public static IBarrel Current { get; } = new Barrel();

        public void Add<T>(string key, T data, TimeSpan expireIn)
        {
            DateTime now = DateTime.UtcNow;
            DateTime expires = expireIn >= DateTime.MaxValue - now ? DateTime.MaxValue : now.Add(expireIn);
            var entry = new JObject
            {
                ["key"] = key,
                ["expiresUtc"] = expires,
                ["data"] = data == null ? JValue.CreateNull() : JToken.FromObject(data)
            };
            string file = FileFor(key);
            lock (Sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, entry.ToString(Formatting.Indented));
            }
        }

        public T Get<T>(string key)
        {
            JObject entry = Read(key);
            JToken data = entry?["data"];
            if (data == null || data.Type == JTokenType.Null)
            {
                return default(T);
            }
            return data.ToObject<T>();
        }

        public bool Exists(string key)
        {
            return Read(key) != null;
        }

        public bool IsExpired(string key)
        {
            JObject entry = Read(key);
            if (entry == null)
            {
                return true;
            }
            return entry.Value<DateTime>("expiresUtc").ToUniversalTime() <= DateTime.UtcNow;
        }

        private static JObject Read(string key)
        {
            string file = FileFor(key);
            lock (Sync)
            {
                if (!File.Exists(file))
                {
                    return null;
                }
                return JObject.Parse(File.ReadAllText(file));
            }
        }

        /// <summary>
        /// The file of a key: keys are URLs and such, so the name is a hash of the key.
        /// </summary>
        private static string FileFor(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            if (string.IsNullOrWhiteSpace(ApplicationId))
            {
                throw new InvalidOperationException("Barrel.ApplicationId must be set before the cache is used.");
            }

            string root = Environment.GetEnvironmentVariable("EVVOTIX_DATA_DIR");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.GetTempPath();
            }

            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            string name = Convert.ToHexString(hash).ToLowerInvariant() + ".json";
            return Path.Combine(root, ApplicationId, name);
        }
    }
}
