/*
 * Result for input that failed validation: ResultType is Invalid and Data is always the default of
 * T.
 */
using System.Collections.Generic;

namespace Evvotix.Networking.Result
{
    /// <summary>
    ///     Represents an invalid result in the application.
    /// </summary>
    public class InvalidResult<T> : Result<T>
    {
        /// <summary>
        ///     The validation error that prevented this entity/service from performing its task.
        /// </summary>
        private string _error;

        public InvalidResult(string error)
        {
            _error = error;
        }

        public override ResultType ResultType => ResultType.Invalid;

        /// <summary>
        /// Builds a new one-element list on every read, so adding to it changes nothing. A null
        /// error gives "The input was invalid.".
        /// </summary>
        public override List<string> Errors => new List<string>(new[] {_error ?? "The input was invalid."});

        public override T Data => default;
    }
}
