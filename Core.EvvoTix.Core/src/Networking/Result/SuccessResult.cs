/*
 * Outcome that carries data: ResultType.Ok, the constructor's value as Data, and an empty error
 * list that is built anew on each read.
 */
using System.Collections.Generic;

namespace Core.EvvoTix.Core.Networking.Result
{
    public class SuccessResult<T> : Result<T>
    {
        private readonly T _data;
        public SuccessResult(T data)
        {
            _data = data;
        }
        
        public override ResultType ResultType 
            => ResultType.Ok;

        public override List<string> Errors 
            => new List<string>();

        public override T Data { get => _data; }
    }
}
