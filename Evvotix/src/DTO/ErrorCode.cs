using Evvotix.Constant;

namespace Evvotix.DTO
{
    /// <summary>
    /// Error.ErrorCode values as plain ints, for comparing with a reply's code directly.
    /// </summary>
    public static class ErrorCode
    {
        public const int NoError = (int)ErrorEnum.NoError;
    }
}
