/*
 * Result of kind Unexpected with default data and one fixed error message.
 */
using System.Collections.Generic;

namespace TelvoNix.Core.Models.Result
{
    public class UnexpectedResult<T> : Result<T>
    {
        public override ResultType ResultType => ResultType.Unexpected;

        public override List<string> Errors => new List<string> { "There was an unexpected problem" };

        public override T Data => default;

    }
}
