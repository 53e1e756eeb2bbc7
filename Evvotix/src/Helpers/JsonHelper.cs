using Core.EvvoTix.Core.Helper.Json;

namespace Evvotix.Helpers
{
    /// <summary>
    /// Tells whether a text is a JSON object or array, as the web pages' results are sent back.
    /// </summary>
    public static class JsonHelper
    {
        private static readonly IJsonController jsonController = new JsonController();

        /// <summary>
        /// False for null, empty or plain text.
        /// </summary>
        public static bool IsJsonValid(string json)
        {
            return jsonController.IsJsonValid(json);
        }
    }
}
