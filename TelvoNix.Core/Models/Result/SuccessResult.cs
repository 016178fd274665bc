/*
 * Result of kind Ok that wraps the given data, with an empty error list built fresh on each read.
 */
using System.Collections.Generic;

namespace TelvoNix.Core.Models.Result
{
    public class SuccessResult<T> : Result<T>
    {
        private readonly T _data;

        public override ResultType ResultType => ResultType.Ok;

        public override List<string> Errors => new List<string>();

        public override T Data => _data;

        public SuccessResult(T data) 
        {
            _data = data;
        }
    }
}
