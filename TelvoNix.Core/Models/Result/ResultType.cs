/*
 * Names the outcome kinds a result can report, including PartialOk and Unexpected.
 */
namespace TelvoNix.Core.Models.Result
{
    public enum ResultType
    {
        Ok, 
        Invalid,
        Unauthorized,
        InternalError, 
        PartialOk,
        NotFound,
        Unexpected
    }
}
