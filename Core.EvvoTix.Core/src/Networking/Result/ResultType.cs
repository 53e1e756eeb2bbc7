/*
 * Outcome kinds for Result<T>; Ok is zero, the enum's default.
 */
namespace Core.EvvoTix.Core.Networking.Result
{
    public enum ResultType
    {
        Ok,

        Unexpected,

        NotFound,

        Unauthorized,

        Invalid
    }
}
