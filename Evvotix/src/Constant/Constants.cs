namespace Evvotix.Constant
{
    public static class Constants
    {
        /// <summary>
        /// The API key the services send in their Accept header.
        /// </summary>
        public static class Header
        {
            public const string Key = "API_KEY_PLACEHOLDER";
        }

        public static string PlayStoreURL = "https://play.google.com/store/apps/details?id=com.evvotix.app";
        public static string AppGalleryURL = "https://appgallery.huawei.com/app/com.evvotix.app";
        public static string AppStoreURL = "https://apps.apple.com/app/evvotix";

        /// <summary>
        /// Set by the Android activity at start.
        /// </summary>
        public static bool IsGooglePlayServicesAvailable;

        public static string SelahClassCode = "كود الفصل";
    }
}
