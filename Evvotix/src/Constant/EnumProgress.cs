/*
 * Progress steps rise by 25, from ErrorCode0 at 0 to Progress04 at 100.
 */
namespace Evvotix.Constant
{
    public enum EnumProgress
    {
        ErrorCode0 = 0,
        Progress01 = 25,
        Progress02 = 50,
        Progress03 = 75,
        Progress04 = 100,

    }
}
