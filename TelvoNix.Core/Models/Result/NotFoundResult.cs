/*
 * Result of kind NotFound with default data and a single error. A null error is replaced by a
 * fixed not-found message on each read.
 */
using System.Collections.Generic;

namespace TelvoNix.Core.Models.Result
{
    public class NotFoundResult<T> : Result<T>
    {
        private readonly string _error;

        public override ResultType ResultType => ResultType.NotFound;

        public override List<string> Errors => new List<string> { _error ?? "The entity you're looking for cannot be found" };

        public override T Data => default;

        public NotFoundResult(string error)
        {
            _error = error;
        }
    }
}
