using Evvotix.Constant;

namespace Evvotix.Models
{
    /// <summary>
    /// Page names the activity quiz navigates to for an explanatory item.
    /// </summary>
    public static class EPageName
    {
        public const string LOPage = NavigationPath.LOPage;
        public const string LOVideoPage = NavigationPath.LOVideoPage;
    }
}
