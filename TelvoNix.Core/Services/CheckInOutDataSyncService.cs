/*
 * Sends queued offline check-ins and check-outs to the server and removes the ones answered with
 * 1000. PushDataToServer loads every queued row and sorts them by UnixDateTime so older scans go
 * first. It rebuilds each query the way CheckInCheckOutService does, but from stored values, then
 * deletes, flags or leaves the row according to the reply. Progress is reported to the caller
 * after each row, and GetOfflineDataAvailable tells whether any row is queued.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Models;
using TelvoNix.Core.Models.Result;
using TelvoNix.Core.Services.Interfaces;

namespace TelvoNix.Core.Services
{
    public class CheckInOutDataSyncService : ICheckInOutDataSyncService
    {
        #region Constructors

        public CheckInOutDataSyncService(IUserService userService, HttpService httpService)
        {
            _httpService = httpService;
            _userService = userService;
        }

        #endregion

        #region Fields and Properties

        private readonly HttpService _httpService;
        public readonly IUserService _userService;


        private string domainUrl => SettingsExtension.DomainUrlConfig;

        #endregion

        #region Methods

        /// <summary>
        /// The callback gets the raw reply data and the fraction of rows done, so the 2nd of 4 rows
        /// reports 0.5. Any exception ends the loop at that row and returns false, while rows
        /// already handled stay deleted or flagged.
        /// </summary>
        public async Task<bool> PushDataToServer(Action<string, double> action)
        {
            bool result = false;

            try
            {
                var unsentItem = await _userService.AppDatabase.UnsentCheckInOut.GetAllDataAsync();

                // With an empty queue nothing is sent and the method still returns true.
                if (unsentItem.Count >= 1)
                {
                    unsentItem = unsentItem.OrderBy(x => x.UnixDateTime).ToList();

                    int progress = 1;
                    foreach (var item in unsentItem)
                    {
                        // Type 1 becomes checkin; any other value, including 2, becomes checkout.
                        string type = item.Type == 1 ? "checkin" : "checkout";
                        string url = string.Empty;

                        string mode = "M";

                        if (item.IsBarCode)
                            mode = "A";

                        if (item.IsTelNumUsed)
                            url = domainUrl + Urls.CHECK_IN_OUTTEL;
                        else
                            url = domainUrl + Urls.CHECK_IN_OUTPIN;

                        // Date and time are rebuilt from the stored Unix value in local time, so
                        // the server gets the time of the scan rather than the time of the sync.
                        var date = DateHelper.UnixTimeToLocalDateTimeFormatString(item.UnixDateTime, "yyyy-MM-dd");
                        // This formats the local time of day, a TimeSpan, whose hh runs from 0
                        // to 23, so 14:30 is sent as 14:30, as online sends with HH:mm.
                        var time = DateHelper.UnixTimeToLocalTimeFormatString(item.UnixDateTime, @"hh\:mm");

                        // The pin is the one stored with the row, while the MCode is read from the
                        // current settings.
                        var query = string.Format(url, type, SettingsExtension.MCODEConfig, item.StaffPin, date, time, mode, Uri.EscapeDataString(item.ClientId));

                        var response = await _httpService.GetJsonAsync<string>(query);

                        if (response?.ResultType == ResultType.Ok)
                        {
                            if (response.Data != null)
                            {
                                // Reply 1000 removes the row. Replies 9100, 9200, 9999 and 1100
                                // keep the row, set IsTried and store a message; because Id is
                                // set, SaveDataAsync updates it. Any other reply, null data or a
                                // non-Ok result leaves the row unchanged. Kept rows are loaded and
                                // sent again on the next push, since the loader does not filter on
                                // IsTried.
                                if (response.Data.Equals("1000", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    await _userService.AppDatabase.UnsentCheckInOut.DeleteDataAsync(item);
                                }
                                else if (response.Data.Equals("9100", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    item.IsTried = true;
                                    item.Error = "MCode isn't recognised";
                                    await _userService.AppDatabase.UnsentCheckInOut.SaveDataAsync(item);
                                }
                                else if (response.Data.Equals("9200", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    item.IsTried = true;
                                    item.Error = "Invalid Staff Pin";
                                    await _userService.AppDatabase.UnsentCheckInOut.SaveDataAsync(item);
                                }

                                else if (response.Data.Equals("9999", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    item.IsTried = true;
                                    item.Error = "An unhandled exception within Garritor.net is thrown";
                                    await _userService.AppDatabase.UnsentCheckInOut.SaveDataAsync(item);
                                }
                                else if (response.Data.Equals("1100", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    item.IsTried = true;
                                    item.Error = "Invalid Client ID";
                                    await _userService.AppDatabase.UnsentCheckInOut.SaveDataAsync(item);
                                }
                            }
                        }

                        // Runs for every row whatever the reply, after any delete or save for that
                        // row.
                        action.Invoke(response.Data, ((double)progress / unsentItem.Count));

                        progress++;
                    }
                }

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// True when at least one queued row exists: a count of 3 gives true and 0 gives false.
        /// </summary>
        public async Task<bool> GetOfflineDataAvailable()
        {
            var dataAvailable = false;
            if (await _userService.AppDatabase.UnsentCheckInOut.GetDataCount() >= 1)
            {
                dataAvailable = true;
            }

            return dataAvailable;
        }


        #endregion
    }
}
