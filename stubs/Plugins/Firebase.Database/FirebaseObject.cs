// Stand-in for Firebase.Database (FirebaseDatabase.net): one child read from or written to the tree.
// Does real work: see FirebaseClient.
namespace Firebase.Database
{
    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        /// <summary>The child's key under its parent.</summary>
        public string Key { get; }

        public T Object { get; }
    }
}
