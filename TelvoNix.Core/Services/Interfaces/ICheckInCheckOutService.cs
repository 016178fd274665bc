/*
 * Declares check-in and check-out of a client, each in an online and an offline form. The online
 * calls return a Result wrapping a string, while the offline calls report only success or failure.
 */
using TelvoNix.Core.Models.Result;
using System.Threading.Tasks;

namespace TelvoNix.Core.Services.Interfaces
{
    /// <summary>
    /// Represents the Checkin and Checkout services for the client
    /// </summary>
    public interface ICheckInCheckOutService
    {
        /// <summary>
        /// Both flags default to false, so a caller passing only clientId sets neither IsBarCode
        /// nor IsTelNumUsed.
        /// </summary>
        Task<Result<string>> CheckInUser(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false);
        Task<Result<string>> CheckOutUser(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false);
        Task<bool> CheckInUserOffline(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false);
        Task<bool> CheckOutUserOffline(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false);
    }
}
