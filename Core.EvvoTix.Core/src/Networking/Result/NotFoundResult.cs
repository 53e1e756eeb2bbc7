/*
 * Outcome for a missing entity: ResultType.NotFound, Data always default(T), and one error, with a
 * fixed message used when the constructor gets null.
 */
using System.Collections.Generic;

namespace Core.EvvoTix.Core.Networking.Result
{
    public class NotFoundResult<T> : Result<T>
    {
        private readonly string _error;
        public NotFoundResult(string error)
        {
            _error = error;
        }
        
        public override ResultType ResultType 
            => ResultType.NotFound;

        public override List<string> Errors 
            => new List<string> { _error ?? "The entity you're looking for cannot be found" };

        public override T Data { get => default(T); }
    }
}
