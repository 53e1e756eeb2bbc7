// Stand-in for Firebase.Database.Query (FirebaseDatabase.net): a path in the database.
// Does real work: reads and writes the client's in-memory JSON tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Database;
using Newtonsoft.Json.Linq;

namespace Firebase.Database.Query
{
    public class ChildQuery
    {
        internal ChildQuery(FirebaseClient client, ChildQuery parent, string name)
        {
            Client = client;
            Segments = (parent?.Segments ?? Array.Empty<string>())
                .Concat((name ?? string.Empty).Split('/', StringSplitOptions.RemoveEmptyEntries))
                .ToArray();
        }

        public FirebaseClient Client { get; }

        /// <summary>The path below the database root, e.g. "messages/1234_abc".</summary>
        public string Path => string.Join("/", Segments);

        internal string[] Segments { get; }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(Client, this, resourceName);
        }

        /// <summary>
        /// The children under this path, each as its key and its value read as T, in key order;
        /// empty when the path holds no children.
        /// </summary>
        public Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            var items = new List<FirebaseObject<T>>();
            lock (Client.Root)
            {
                if (Find(create: false) is JObject node)
                {
                    foreach (JProperty child in node.Properties().OrderBy(p => p.Name, StringComparer.Ordinal))
                    {
                        T value = child.Value.Type == JTokenType.Null ? default(T) : child.Value.ToObject<T>();
                        items.Add(new FirebaseObject<T>(child.Name, value));
                    }
                }
            }
            return Task.FromResult<IReadOnlyCollection<FirebaseObject<T>>>(items);
        }

        /// <summary>Stores the value under a new key below this path.</summary>
        internal FirebaseObject<T> Post<T>(T obj)
        {
            string key = FirebaseClient.NewKey();
            JToken value = obj == null ? JValue.CreateNull() : JToken.FromObject(obj);
            lock (Client.Root)
            {
                ((JObject)Find(create: true))[key] = value;
            }
            return new FirebaseObject<T>(key, obj);
        }

        /// <summary>
        /// The node at this path. With create, missing nodes (and values in the way) become
        /// empty objects. The caller holds the lock on the root.
        /// </summary>
        private JToken Find(bool create)
        {
            JToken node = Client.Root;
            foreach (string segment in Segments)
            {
                var parent = node as JObject;
                JToken child = parent?[segment];
                if (!(child is JObject) && create)
                {
                    child = new JObject();
                    parent[segment] = child;
                }
                if (child == null)
                {
                    return null;
                }
                node = child;
            }
            return node;
        }
    }

    public static class QueryExtensions
    {
        /// <summary>Stores the value under a new key below the path and returns it with that key.</summary>
        public static Task<FirebaseObject<T>> PostAsync<T>(this ChildQuery query, T obj)
        {
            return Task.FromResult(query.Post(obj));
        }
    }
}
