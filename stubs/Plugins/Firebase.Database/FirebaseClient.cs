// Stand-in for Firebase.Database (FirebaseDatabase.net): the client of a realtime database.
// Does real work: an in-memory JSON tree (Newtonsoft) per database URL, shared by every client of
// that URL in the process; it is not kept after the process ends.
using System;
using System.Collections.Generic;
using System.Threading;
using Firebase.Database.Query;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public class FirebaseClient
    {
        private static readonly Dictionary<string, JObject> Trees = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        private static long lastKeyTicks;

        public FirebaseClient(string baseUrl)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentException("The database URL is required.", nameof(baseUrl));
            }
            BaseUrl = baseUrl.TrimEnd('/');
            lock (Trees)
            {
                if (!Trees.TryGetValue(BaseUrl, out JObject root))
                {
                    root = new JObject();
                    Trees.Add(BaseUrl, root);
                }
                Root = root;
            }
        }

        public string BaseUrl { get; }

        /// <summary>The tree of this URL; lock it while reading or writing.</summary>
        internal JObject Root { get; }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(this, null, resourceName);
        }

        /// <summary>
        /// A new child key: unique in the process and, compared as text, later than every key
        /// made before it, so children keep the order they were posted in.
        /// </summary>
        internal static string NewKey()
        {
            long ticks = DateTime.UtcNow.Ticks;
            long last;
            long next;
            do
            {
                last = Interlocked.Read(ref lastKeyTicks);
                next = Math.Max(ticks, last + 1);
            }
            while (Interlocked.CompareExchange(ref lastKeyTicks, next, last) != last);
            return "-" + next.ToString("x16");
        }
    }
}
