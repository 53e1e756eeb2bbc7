using System;
using System.Text.Json;

namespace Evvotix.Helpers
{
    /// <summary>
    /// Tells whether a text is a JSON object or array, e.g. the message a learning object's page
    /// puts in the last segment of the link it follows.
    /// </summary>
    public static class JsonHelper
    {
        public static bool IsJsonValid(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return false;

            json = json.Trim();
            bool bracketed = (json.StartsWith("{", StringComparison.Ordinal) && json.EndsWith("}", StringComparison.Ordinal))
                || (json.StartsWith("[", StringComparison.Ordinal) && json.EndsWith("]", StringComparison.Ordinal));
            if (!bracketed)
                return false;

            try
            {
                using (JsonDocument.Parse(json))
                {
                    return true;
                }
            }
            catch (JsonException)
            {
                return false;
            }
        }
    }
}
