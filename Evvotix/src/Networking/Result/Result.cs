using System.Collections.Generic;

namespace Evvotix.Networking.Result
{
    /// <summary>
    ///     Represents a portable generic result in the application.
    /// </summary>
    public abstract class Result<T>
    {
        /// <summary>
        ///     The type of this result.
        /// </summary>
        public abstract ResultType ResultType { get; }

        /// <summary>
        ///     Contains the validation errors associated with the result if the task could not successfully be performed.
        /// </summary>
        public abstract List<string> Errors { get; }

        /// <summary>
        ///     The data associated with the result.
        /// </summary>
        public abstract T Data { get; }
    }
}
