// Stand-in for Prism.Common.ParametersBase (Prism 7.2), the base of navigation and dialog parameters.
// Real work: an ordered key/value list with typed reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Prism.Common
{
    public abstract class ParametersBase : IEnumerable<KeyValuePair<string, object>>
    {
        readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public void Add(string key, object value)
        {
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public bool ContainsKey(string key)
        {
            return _entries.Exists(e => e.Key == key);
        }

        /// <summary>
        /// The value stored under <paramref name="key"/> as a <typeparamref name="T"/>, converting
        /// numbers, strings and enums when the stored type differs; default(T) when the key is missing.
        /// </summary>
        public T GetValue<T>(string key)
        {
            foreach (var entry in _entries)
            {
                if (entry.Key == key)
                {
                    return Convert<T>(entry.Value);
                }
            }
            return default;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        static T Convert<T>(object value)
        {
            if (value == null)
            {
                return default;
            }
            if (value is T typed)
            {
                return typed;
            }
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum)
            {
                return (T)(value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value));
            }
            return (T)System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
