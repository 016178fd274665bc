using System.Threading.Tasks;

namespace TelvoNix.Core.Services.Interfaces
{
    /// <summary>
    /// Represents the application user (staff) service
    /// </summary>
    public interface IUserService
    {
        /// <summary>
        /// Gets a value indicating whether the user is logged in or not.
        /// </summary>
        bool LoggedIn { get; }

        /// <summary>
        /// Saves all available user data provided to storage.
        /// </summary>
        /// <param name="StaffPin">User ID to be persisted</param>
        /// <param name="MCode">User MCode </param>
        /// <param name="DomainUrl">Domain Url (optional to be saved if different from application default)</param>
        void SaveUserConfiguration(string StaffPin = null, string MCode = null, string DomainUrl = null);

        /// <summary>
        /// Persist the user default CheckIn/CheckOut toggle button state (Normal User).
        /// </summary>
        /// <param name="index">The current toggle index</param>
        void UpdateDefaultCheckInOutMode(string index);

        /// <summary>
        /// Typed as the concrete DatabaseService rather than an interface, so this contract depends
        /// on the Services namespace. The setter lets holders of the service replace it.
        /// </summary>
        DatabaseService AppDatabase { get; set; }

        /// <summary>
        /// Logout the current user.
        /// </summary>
        Task LogoutUser();
    }
}
