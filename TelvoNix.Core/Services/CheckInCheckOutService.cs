/*
 * Records a client check-in or check-out, either by calling the server at once or by storing a row
 * to send later. The online pair builds a GET query from the configured domain, one of two URL
 * templates, and the saved MCode and staff pin, then returns the HttpService result. The offline
 * pair writes a DbUnsentCheckInOut through the user service's database with Type 1 for check-in or
 * 2 for check-out. The sync service later turns that Type back into an action word.
 */
using System;
using System.Threading.Tasks;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Models;
using TelvoNix.Core.Models.Database;
using TelvoNix.Core.Models.Result;
using TelvoNix.Core.Services.Interfaces;
using Xamarin.Forms;


namespace TelvoNix.Core.Services
{
    public class CheckInCheckOutService : ICheckInCheckOutService
    {
        #region Constructors

        public CheckInCheckOutService(HttpService httpService, IUserService userService)
        {
            _httpService = httpService;
            _userService = userService;
        }

        #endregion

        #region Fields and Properties

        private readonly HttpService _httpService;
        private readonly IUserService _userService;


        /// <summary>
        /// Read on every access, so a domain changed through UserService takes effect on the next
        /// call.
        /// </summary>
        private string domainUrl => SettingsExtension.DomainUrlConfig;

        #endregion

        #region Methods

        public async Task<Result<string>> CheckInUser(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false)
        {
            string url = string.Empty;

            // Method letter for the query: A when the value came from a barcode, M otherwise.
            string mode = "M";

            if (IsBarCode)
                mode = "A";

            // Telephone lookups use the template ending in cli and all others the one ending in
            // cld; both templates share the first six placeholders.
            if (IsTelNumUsed)
                url = domainUrl + Urls.CHECK_IN_OUTTEL;
            else
                url = domainUrl + Urls.CHECK_IN_OUTPIN;

            // Date and time are taken at the moment of the call with these format strings, so with
            // HH a scan at 2:05 pm is sent as 14:05.
            var date = DateHelper.CurrentDateToString("yyyy-MM-dd");
            var time = DateHelper.CurrentTimeToString("HH:mm");

            // Argument order must match the template placeholders: action, mcode, pin, date, time,
            // method, then the client value, escaped for the query, in slot 6.
            var query = string.Format(url, "checkin", SettingsExtension.MCODEConfig, SettingsExtension.StaffPinConfig, date, time, mode, Uri.EscapeDataString(clientId));

            // The result is returned without inspecting its data; callers read the reply code
            // themselves.
            return await _httpService.GetJsonAsync<string>(query);
        }

        /// <summary>
        /// Same request as CheckInUser, except that the action word is checkout.
        /// </summary>
        public async Task<Result<string>> CheckOutUser(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false)
        {
            string url = string.Empty;

            string mode = "M";

            if (IsBarCode)
                mode = "A";

            if (IsTelNumUsed)
                url = domainUrl + Urls.CHECK_IN_OUTTEL;
            else
                url = domainUrl + Urls.CHECK_IN_OUTPIN;

            var date = DateHelper.CurrentDateToString("yyyy-MM-dd");
            var time = DateHelper.CurrentTimeToString("HH:mm");

            var query = string.Format(url, "checkout", SettingsExtension.MCODEConfig, SettingsExtension.StaffPinConfig, date, time, mode, Uri.EscapeDataString(clientId));

            return await _httpService.GetJsonAsync<string>(query);
        }

        /// <summary>
        /// Queues a check-in for later sending. Returns true once the row is saved, and false if
        /// any step throws.
        /// </summary>
        public async Task<bool> CheckInUserOffline(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false)
        {
            bool result = false;

            try
            {
                // The Unix value is what the sync orders rows by and turns back into the date and
                // time it sends. The staff pin is captured now, and the sync sends this stored
                // pin.
                var dateTimeToUnix = DateHelper.DateTimeToUnix(DateTime.Now);
                var dateTime = DateTime.Now;
                var unsentCheckInOut = new DbUnsentCheckInOut()
                {
                    ClientId = clientId,
                    DateTimeCheckInOut = dateTime,
                    Type = 1,
                    UnixDateTime = dateTimeToUnix,
                    IsBarCode = IsBarCode,
                    StaffPin = SettingsExtension.StaffPinConfig,
                    IsTelNumUsed = IsTelNumUsed,
                    IsTried = false,
                    Error = string.Empty,
                };

                // Id is 0 on a new object, so SaveDataAsync inserts it.
                await _userService.AppDatabase.UnsentCheckInOut.SaveDataAsync(unsentCheckInOut);
                await _userService.AppDatabase.UnsentCheckInOut.GetAllDataAsync();

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Mirror of CheckInUserOffline with Type 2, which the sync sends as checkout.
        /// </summary>
        public async Task<bool> CheckOutUserOffline(string clientId, bool IsBarCode = false, bool IsTelNumUsed = false)
        {
            bool result = false;

            try
            {
                var dateTimeToUnix = DateHelper.DateTimeToUnix(DateTime.Now);
                var dateTime = DateTime.Now;
                var unsentCheckInOut = new DbUnsentCheckInOut()
                {
                    ClientId = clientId,
                    DateTimeCheckInOut = dateTime,
                    Type = 2,
                    UnixDateTime = dateTimeToUnix,
                    IsBarCode = IsBarCode,
                    StaffPin = SettingsExtension.StaffPinConfig,
                    IsTelNumUsed = IsTelNumUsed,
                    IsTried = false,
                    Error = string.Empty,
                };

                await _userService.AppDatabase.UnsentCheckInOut.SaveDataAsync(unsentCheckInOut);
                await _userService.AppDatabase.UnsentCheckInOut.GetAllDataAsync();

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        #endregion
    }
}
