/*
 * Common shape for operation outcomes: the kind, any data and any error messages.
 */
using System.Collections.Generic;

namespace TelvoNix.Core.Models.Result
{
    public abstract class Result<T>
    {
        public abstract T Data { get; }

        public abstract List<string> Errors { get; }

        public abstract ResultType ResultType { get; }
    }
}
