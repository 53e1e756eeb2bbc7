using Core.EvvoTix.Core.Helper.Json;

namespace Evvotix.Helpers
{
    /// <summary>
    /// Whether a text (such as the last segment of a URL a learning page navigates to) is a whole
    /// JSON object or array; the check is Core's JsonController's.
    /// </summary>
    public static class JsonHelper
    {
        private static readonly JsonController Json = new JsonController();

        public static bool IsJsonValid(string json)
        {
            return Json.IsJsonValid(json);
        }
    }
}
