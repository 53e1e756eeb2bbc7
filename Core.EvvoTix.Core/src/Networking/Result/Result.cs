/*
 * Abstract base for request outcomes, giving each one a kind, error messages and a payload.
 */
using System.Collections.Generic;

namespace Core.EvvoTix.Core.Networking.Result
{
    public abstract class Result<T>
    {
        public abstract ResultType ResultType { get; }

        public abstract List<string> Errors { get; }
        
        public abstract T Data { get; }
    }
}
