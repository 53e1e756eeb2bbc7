/*
 * Reads the first embedded resource in this assembly whose name ends with "settings.json" and
 * turns it into a settings object, and GetApiUrl returns that object's apiUrlBase. Nothing is
 * cached, so each call reads and parses the resource again. JSON keys are matched to the property
 * names, such as apiUrlBase or FawryMerchantCode, with the serializer's default case-sensitive
 * matching.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text.Json;

namespace Core.EvvoTix.Core.Constants
{
    public class AppConstants
    {
        public static string GetApiUrl()
        {
            return GetSettings().apiUrlBase;
        }

        /// <summary>
        /// All the keys of the embedded settings file, for the addresses and keys besides apiUrlBase.
        /// </summary>
        public static settings GetSettings()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The match ignores case and looks only at the end of the name, so the namespace and
            // folder prefix of the resource can be anything.
            var resourceName = assembly.GetManifestResourceNames()
                ?.FirstOrDefault(r => r.EndsWith("settings.json", StringComparison.OrdinalIgnoreCase));
            using var stream = assembly.GetManifestResourceStream(resourceName);
            using var reader = new StreamReader(stream);
            var jsonText = reader.ReadToEnd();
            // A key in the file with no matching property is ignored, and a property with no key
            // stays null.
            var settings = JsonSerializer.Deserialize<settings>(jsonText);
            return settings;

        }
    }
    public class settings
    {
        public string apiUrlBase { get; set; }
        public string tpayUrlBase { get; set; }
        public string publicKey { get; set; }
        public string privateKey { get; set; }
        public string FawrySecurityKey { get; set; }
        public string FawryMerchantCode { get; set; }
        public string FawryScriptPlugin { get; set; }
        public string FawryReturnUrl { get; set; }
 
    }
}
