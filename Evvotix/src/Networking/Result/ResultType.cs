/*
 * Classifies network result outcomes. Success is an alias with the same value as Ok, so the two
 * compare equal.
 */
namespace Evvotix.Networking.Result
{
    public enum ResultType
    {
        Ok,
        Success = Ok,
        Unexpected,

        NotFound,

        Unauthorized,
        Invalid
    }
}
