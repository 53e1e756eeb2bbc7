/*
 * Declares a parameterless yes-or-no check about file permission.
 */
namespace Evvotix.Services
{
    public interface ICheckFilePermission
    {
        bool CheckPermission();
    }
}
