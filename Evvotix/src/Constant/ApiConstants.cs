using Core.EvvoTix.Core.Constants;

namespace Evvotix.Constant
{
    /// <summary>
    /// Service addresses and keys, read once from Core.EvvoTix.Core's embedded settings file.
    /// </summary>
    public static class ApiConstants
    {
        private static readonly settings Settings = AppConstants.GetSettings();

        public static readonly string ReleaseBaseLMS = Settings.apiUrlBase;
        /// <summary>
        /// Set by the debug/release picker; while unset the release address is used.
        /// </summary>
        public static string SelectedReleaseBaseUrlAtDebugMode { get; set; }
        public static string BaseLMS => SelectedReleaseBaseUrlAtDebugMode ?? ReleaseBaseLMS;

        public static readonly string TPayBaseLMS = Settings.tpayUrlBase;
        public static readonly string TPayPublicKey = Settings.publicKey;
        public static readonly string TPayPrivateKey = Settings.privateKey;

        public static readonly string FawrySecurityKey = Settings.FawrySecurityKey;
        public static readonly string FawryMerchantCode = Settings.FawryMerchantCode;
        public static readonly string FawryScriptPlugin = Settings.FawryScriptPlugin;
        public static readonly string FawryReturnUrl = Settings.FawryReturnUrl;
    }
}
