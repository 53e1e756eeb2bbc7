/*
 * Result for a missing entity: ResultType is NotFound and Data is always the default of T, for
 * example null for reference types.
 */
using System.Collections.Generic;

namespace Evvotix.Networking.Result
{
    /// <summary>
    ///     Represents a not found result in the application.
    /// </summary>
    public class NotFoundResult<T> : Result<T>
    {
        /// <summary>
        ///     Why does this entity/service not found [i.e. Invalid Id]
        /// </summary>
        private readonly string _error;

        public NotFoundResult(string error)
        {
            _error = error;
        }

        public override ResultType ResultType => ResultType.NotFound;

        /// <summary>
        /// Each read returns a fresh one-element list, and a null error falls back to the fixed
        /// not-found message.
        /// </summary>
        public override List<string> Errors => new List<string>(new[] {_error ?? "The entity you're looking for cannot be found"});

        public override T Data => default;
    }
}
