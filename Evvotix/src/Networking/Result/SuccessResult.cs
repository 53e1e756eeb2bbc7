/*
 * Successful result wrapping the given data: Data returns it unchanged and ResultType is Ok.
 */
using System.Collections.Generic;

namespace Evvotix.Networking.Result
{
    /// <summary>
    ///     Represents a successful result in the application.
    /// </summary>
    public class SuccessResult<T> : Result<T>
    {
        private readonly T _data;

        public SuccessResult(T data)
        {
            _data = data;
        }

        public override ResultType ResultType => ResultType.Ok;

        /// <summary>
        /// Always a new empty list, so callers can test Count without a null check.
        /// </summary>
        public override List<string> Errors => new List<string>();

        public override T Data => _data;
    }
}
