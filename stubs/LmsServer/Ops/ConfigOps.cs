// Replacement server for the app's ASMX web service: app configuration and landing content.
// Real work: answers from the store.
namespace LmsServer.Ops
{
    [LmsOps]
    public static class ConfigOps
    {
        /// <summary>
        /// AppConfigDTO; HashPassworfKey stays the same from call to call.
        /// </summary>
        public static object LMS_GetAppConfig(LmsRequest request)
        {
            AppConfig config = request.Store.Config;
            return new
            {
                config.Term,
                config.CurrentTerm,
                config.Environment,
                config.MediaPath,
                config.HashPassworfKey,
                Error = LmsError.Ok(),
                config.CompetitionUrl,
                config.RulesAndCondiationsUrl,
                config.And_ver,
                config.IOS_ver,
                config.Hua_ver,
                config.ForceUpdate
            };
        }

        /// <summary>
        /// LandingDTO: the landing sections, each with its items (this DTO has no Error).
        /// </summary>
        public static object LMS_GetHomeSectionItems(LmsRequest request)
        {
            return new { ListSection = request.Store.Landing };
        }
    }
}
