/*
 * Result for an unexpected failure: ResultType is Unexpected and Data is always the default of T.
 */
using System.Collections.Generic;

namespace Evvotix.Networking.Result
{
    /// <summary>
    ///     Represents an unexpected result in the application.
    /// </summary>
    public class UnexpectedResult<T> : Result<T>
    {
        /// <summary>
        ///     The unexpected problem that lead to the failing of this operation.
        /// </summary>
        private readonly string _error;

        public UnexpectedResult(string error)
        {
            _error = error;
        }

        /// <summary>
        /// Leaves the error null, so Errors reports "There was an unexpected problem".
        /// </summary>
        public UnexpectedResult()
        {
        }

        public override ResultType ResultType => ResultType.Unexpected;

        /// <summary>
        /// Builds a fresh one-element list on each read.
        /// </summary>
        public override List<string> Errors => new List<string>(new[] {_error ?? "There was an unexpected problem"});

        public override T Data => default;
    }
}
