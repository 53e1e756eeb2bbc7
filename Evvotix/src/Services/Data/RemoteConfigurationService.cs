using System;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evvotix.Constant;
using Evvotix.Helpers;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// Answers configuration look-ups from the configuration the app already holds: the static
    /// properties of ConfigurationConstant, then those of the server's AppConfigDTO
    /// (ConfigurationConstant.AppConfigrations). There is no remote configuration service.
    /// </summary>
    public class RemoteConfigurationService : IRemoteConfigurationService
    {
        public RemoteConfigurationService()
        {
        }

        /// <summary>
        /// Nothing is fetched; this only makes sure the built-in defaults are in place.
        /// </summary>
        public Task FetchAndActivateAsync()
        {
            if (ConfigurationConstant.Term == null)
            {
                ConfigurationConstant.Init();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The value named by key (the property name, any case), converted to TInput; a text value
        /// may hold JSON. An unknown key or a value that does not convert gives default(TInput).
        /// </summary>
        public Task<TInput> GetAsync<TInput>(string key)
        {
            return Task.FromResult(Convert<TInput>(FindValue(key)));
        }

        private static object FindValue(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            var flags = BindingFlags.Public | BindingFlags.IgnoreCase;
            PropertyInfo property = typeof(ConfigurationConstant).GetProperty(key, flags | BindingFlags.Static);
            if (property != null)
            {
                return property.GetValue(null);
            }
            var appConfig = ConfigurationConstant.AppConfigrations;
            if (appConfig != null)
            {
                property = appConfig.GetType().GetProperty(key, flags | BindingFlags.Instance);
                if (property != null)
                {
                    return property.GetValue(appConfig);
                }
            }
            return null;
        }

        private static TInput Convert<TInput>(object value)
        {
            if (value == null)
            {
                return default;
            }
            if (value is TInput typed)
            {
                return typed;
            }
            try
            {
                if (value is string text && typeof(TInput) != typeof(string))
                {
                    return JsonConvert.DeserializeObject<TInput>(text);
                }
                return JToken.FromObject(value).ToObject<TInput>();
            }
            catch (Exception)
            {
                return default;
            }
        }
    }
}
