// Stands in for Xamarin.Essentials.Platform's Android hooks. Plain stand-in: both calls do
// nothing. The parameters are object because the Android types are stand-ins elsewhere.
namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>Called from MainActivity.OnCreate with the activity and its bundle.</summary>
        public static void Init(object activity, object bundle)
        {
        }

        /// <summary>Called from MainActivity.OnRequestPermissionsResult.</summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults)
        {
        }
    }
}
