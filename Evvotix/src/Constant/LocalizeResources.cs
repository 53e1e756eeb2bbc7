using System.Collections.Generic;

namespace Evvotix.Constant
{
    /// <summary>
    /// Texts looked up by key; a key it does not know is returned as it is.
    /// </summary>
    public class LocalizeResources
    {
        public static LocalizeResources Instance { get; } = new LocalizeResources();

        private readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            ["UnKnownError"] = "حدث خطأ .. يرجي المحاولة لاحقاً"
        };

        public string this[string key] => texts.TryGetValue(key, out string text) ? text : key;
    }
}
