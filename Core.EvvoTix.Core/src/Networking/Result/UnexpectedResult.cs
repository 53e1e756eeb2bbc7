/*
 * Outcome for an unforeseen failure: ResultType.Unexpected, Data always default(T), and a new
 * one-item error list on each read, with a fixed message when given null.
 */
using System.Collections.Generic;

namespace Core.EvvoTix.Core.Networking.Result
{
    public class UnexpectedResult<T>: Result<T>
    {
        private readonly string _error;
        public UnexpectedResult(string error)
        {
            _error = error;
        }
        
        public override ResultType ResultType 
            => ResultType.Unexpected;

        public override List<string> Errors 
            => new List<string> { _error ?? "There was an unexpected problem" };

        public override T Data { get => default(T); }
    }
}
