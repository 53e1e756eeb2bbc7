// Stands in for Xamarin.Essentials.Permissions and PermissionStatus. Plain stand-in: every
// permission is granted.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
        }

        public class StorageRead : BasePermission
        {
        }

        public class StorageWrite : BasePermission
        {
        }

        /// <summary>
        /// Both calls always answer Granted, unlike Xamarin.Essentials, which checks the platform
        /// and, on request, may prompt the user.
        /// </summary>
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : BasePermission
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : BasePermission
        {
            return Task.FromResult(PermissionStatus.Granted);
        }
    }
}
