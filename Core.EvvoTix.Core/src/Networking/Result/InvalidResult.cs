/*
 * Outcome for rejected input: ResultType.Invalid, Data always default(T), and one error that falls
 * back to a fixed message when the constructor gets null.
 */
using System.Collections.Generic;

namespace Core.EvvoTix.Core.Networking.Result
{
    public class InvalidResult<T>: Result<T>
    {
        private string _error;
        public InvalidResult(string error)
        {
            _error = error;
        }
        
        public override ResultType ResultType 
            => ResultType.Invalid;

        public override List<string> Errors 
            => new List<string> { _error ?? "The input was invalid." };

        public override T Data { get => default(T); }
    }
}
