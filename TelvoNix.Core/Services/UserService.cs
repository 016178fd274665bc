/*
 * Keeps the signed-in staff configuration in SettingsExtension and owns the DatabaseService that
 * the other services reach through AppDatabase. Saving stores only non-empty values. Logging out
 * blanks them, resets the scan mode to 1 and empties the offline queue.
 */
using System;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Interfaces;
using TelvoNix.Core.Services.Interfaces;
using System.Threading.Tasks;
using TelvoNix.Core.Models.Database;
using SQLite;

namespace TelvoNix.Core.Services
{
    public class UserService : IUserService
    {
        private DatabaseService _appDatabase;

        #region Fields and Properties

        public readonly ISqlite _sqlite;

        /// <summary>
        /// Evaluated from the current settings on each read.
        /// </summary>
        public bool LoggedIn => IsUserLoggedIn();

        public DatabaseService AppDatabase { 
            get {
                return _appDatabase;
            }
            set {
                _appDatabase = value;
            } 
        }


        #endregion

        #region Constructors

        public UserService(ISqlite sqlite)
        {
            _sqlite = sqlite;
            // Building the DatabaseService here opens the connection and creates both tables
            // before any row can be queued or synced.
            AppDatabase = new DatabaseService(_sqlite);
        }

        #endregion

        #region Methods

        public bool IsUserLoggedIn()
        {
            // Either a staff pin or an MCode is enough to count as logged in; only when both are
            // empty is the result false.
            if (!string.IsNullOrEmpty(SettingsExtension.StaffPinConfig) || !string.IsNullOrEmpty(SettingsExtension.MCODEConfig))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null or empty argument leaves its stored setting as it was, so a caller can update one
        /// value alone.
        /// </summary>
        public void SaveUserConfiguration(string StaffPin = null, string MCode = null, string DomainUrl = null)
        {
            if (!string.IsNullOrEmpty(StaffPin))
                SettingsExtension.StaffPinConfig = StaffPin;

            if (!string.IsNullOrEmpty(MCode))
                SettingsExtension.MCODEConfig = MCode;

            if (!string.IsNullOrEmpty(DomainUrl))
                SettingsExtension.DomainUrlConfig = DomainUrl;
        }

        public void UpdateDefaultCheckInOutMode(string index)
        {
            SettingsExtension.DefaultScanMode = index;
        }

        public async Task LogoutUser()
        {
            SettingsExtension.StaffPinConfig = string.Empty;
            SettingsExtension.MCODEConfig = string.Empty;
            SettingsExtension.DomainUrlConfig = string.Empty;
            SettingsExtension.DefaultScanMode = "1";
            // Unsent rows are deleted along with the settings, so they are never sent after
            // logout.
            await AppDatabase.UnsentCheckInOut.DeleteAllData();
        }

        #endregion
    }
}
