/*
 * Holds a base URL, settable through the constructor, plus a numeric code and a description.
 */
namespace Evvotix.Models
{
    public class AppLinkModel
    {
        public AppLinkModel() { }

        public AppLinkModel(string url) { BaseUrl = url; }

        public string BaseUrl { get; set; }

        public int code { get; set; }
        public string description { get; set; }

    }
}
