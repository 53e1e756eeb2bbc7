// Stand-in for MonkeyCache.FileStore: the cache interface behind Barrel.Current.
// Does real work: see Barrel.
using System;

namespace MonkeyCache.FileStore
{
    public interface IBarrel
    {
        /// <summary>Stores the data under the key, replacing any entry, until expireIn has passed.</summary>
        void Add<T>(string key, T data, TimeSpan expireIn);

        /// <summary>The stored data, expired or not; default when the key has no entry.</summary>
        T Get<T>(string key);

        /// <summary>True when the key has an entry, expired or not.</summary>
        bool Exists(string key);

        /// <summary>True when the key's entry has expired, or the key has no entry.</summary>
        bool IsExpired(string key);
    }
}
