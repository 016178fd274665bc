using System.Collections.Generic;

namespace TelvoNix.Core.Models.Result
{
    /// <summary>
    /// A result with no data and one message; it reports the Unauthorized kind.
    /// </summary>
    public class UnauthorizedResult<T> : Result<T>
    {
        private string _error;

        public override ResultType ResultType => ResultType.Unauthorized;

        public override List<string> Errors => new List<string> { _error ?? "You are not authorized to access this." };

        public override T Data => default;

        public UnauthorizedResult(string error)
        {
            _error = error;
        }
    }
}
