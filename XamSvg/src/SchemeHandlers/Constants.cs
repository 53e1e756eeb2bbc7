namespace SchemeHandlers
{
    /// <summary>
    /// The URI prefixes the scheme handlers match; a handler cuts its prefix off by length.
    /// </summary>
    internal static class Constants
    {
        public const string FileUriPrefix = "file://";
        public const string HttpUriPrefix = "http://";
        public const string HttpsUriPrefix = "https://";
        // The one scheme the http handler reports; it still accepts both prefixes.
        public const string HttpSUriPrefix = HttpsUriPrefix;
    }
}
