/*
 * Result of kind Invalid that carries no data and one error message, with a generic message used
 * when the given error is null.
 */
using System.Collections.Generic;

namespace TelvoNix.Core.Models.Result
{
    public class InvalidResult<T> : Result<T>
    {
        private string _error;

        public override ResultType ResultType => ResultType.Invalid;

        public override List<string> Errors => new List<string> { _error ?? "The input was invalid." };

        public override T Data => default;

        public InvalidResult(string error) 
        {
            _error = error;
        }
    }
}
