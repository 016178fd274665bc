/*
 * Holds a status message and a numeric status ID.
 */
namespace TelvoNix.Core.Models.Common
{
    public class BaseResponse
    {
        public string statusMessage { get; set; }
        public int statusID { get; set; }
    }
}
