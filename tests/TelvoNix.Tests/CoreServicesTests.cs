/*
 * Exercises the core services wired together as in the app. xUnit builds a new instance for each
 * test, and the constructor gives each one a new data folder, a UserService on a SQLite host and a
 * shared HttpService. It also saves the staff PIN, MCode and server URL. Check-in tests send
 * requests to the loopback check-in server from TestEnvironment and read the server's recorded
 * request list. Offline tests read the queue table directly, and the sync test seeds that table
 * and then pushes it. The remaining tests read the static SettingsExtension values after logout or
 * after a partial save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Models.Database;
using TelvoNix.Core.Models.Result;
using TelvoNix.Core.Services;
using Xunit;

namespace TelvoNix.Tests
{
    /// <summary>
    /// The Core services as the app joins them: UserService on a SQLite file, HttpService, and the
    /// check-in services against the server stand-in.
    /// </summary>
    public class CoreServicesTests
    {
        readonly UserService _userService;
        readonly HttpService _httpService = new HttpService();

        public CoreServicesTests()
        {
            // The environment variable is pointed at a new folder before the SQLite-backed service
            // is built, so queued rows from one test are not seen by the next.
            TestEnvironment.NewDataFolder();
            _userService = new UserService(new Host.HostSqlite());
            // PIN 1234, MCode 123 and the loopback URL saved here are what the later asserts
            // expect in query strings and settings. Reading ServerUrl also starts the server on
            // first use.
            _userService.SaveUserConfiguration("1234", "123", TestEnvironment.ServerUrl);
        }

        [Fact]
        public async Task OnlineCheckInIsAcceptedAndServerCodesComeBackAsSent()
        {
            var service = new CheckInCheckOutService(_httpService, _userService);

            var accepted = await service.CheckInUser("1001");

            Assert.Equal(ResultType.Ok, accepted.ResultType);
            Assert.Equal("1000", accepted.Data);
            // The regex fixes the whole query: mcode and pin come from the saved settings, then
            // the current date and time in those digit patterns, then source=1, method=M, and the
            // client value as cld.
            Assert.Matches(@"^\?action=checkin&mcode=123&pin=1234&cdate=\d{4}-\d\d-\d\d&ctime=\d\d:\d\d&source=1&method=M&cld=1001$", TestEnvironment.Server.Requests.Last());

            // When the telephone flag (the third argument) is set, the client value goes out as
            // cli instead of cld.
            Assert.Equal("1000", (await service.CheckOutUser("07700900123", false, true)).Data);
            Assert.EndsWith("&method=M&cli=07700900123", TestEnvironment.Server.Requests.Last());
            // The server answers client 4242 with a different code; the push test shows the same
            // client left in the queue with an Invalid Client ID error.
            Assert.Equal("1100", (await service.CheckOutUser("4242")).Data);
            // Passing only a PIN replaces the staff PIN and keeps the MCode and URL, so the server
            // sees a new pin and answers 9200.
            _userService.SaveUserConfiguration("9999");
            Assert.Equal("9200", (await service.CheckInUser("1001", true)).Data);
            // A null PIN keeps 9999 and only the MCode changes to 999, which gives a third server
            // answer.
            _userService.SaveUserConfiguration(null, "999");
            Assert.Equal("9100", (await service.CheckInUser("1001")).Data);
        }

        [Fact]
        public async Task HttpServiceMapsAMissingPageAnUnauthorizedReplyAndAFailedRequest()
        {
            // A path the server does not serve must map to NotFound rather than to an error.
            Assert.Equal(ResultType.NotFound, (await _httpService.GetJsonAsync<string>(TestEnvironment.ServerUrl + "/missing")).ResultType);
            // A second listener on another free port answers one request with 401 to check the
            // Unauthorized mapping. Disposing the listener stops it at the end of the block.
            using (var listener = new HttpListener())
            {
                var url = $"http://127.0.0.1:{TestEnvironment.FreePort()}/";
                listener.Prefixes.Add(url);
                listener.Start();
                // The continuation runs only when the request below arrives. The task is discarded
                // so the test can go on and send that request.
                _ = listener.GetContextAsync().ContinueWith(context =>
                {
                    context.Result.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                    context.Result.Response.Close();
                });
                Assert.Equal(ResultType.Unauthorized, (await _httpService.GetJsonAsync<string>(url)).ResultType);
            }
            // Loopback port 1 normally has no listener, so the connection fails and the service
            // reports Unexpected.
            Assert.Equal(ResultType.Unexpected, (await _httpService.GetJsonAsync<string>("http://127.0.0.1:1/")).ResultType);
        }

        [Fact]
        public async Task OfflineCheckInAndCheckOutAreQueuedWithTheirFlags()
        {
            var service = new CheckInCheckOutService(_httpService, _userService);

            // Each offline call returns true once its row is queued. The second and third
            // arguments are stored as IsBarCode and IsTelNumUsed.
            Assert.True(await service.CheckInUserOffline("1001", true, false));
            Assert.True(await service.CheckOutUserOffline("07700900123", false, true));

            // Rows are sorted by Id on the assumption that Ids grow in insert order, which puts
            // the check-in at index 0.
            var queued = (await _userService.AppDatabase.UnsentCheckInOut.GetAllDataAsync()).OrderBy(x => x.Id).ToList();
            Assert.Equal(2, queued.Count);
            // Type 1 is the check-in and type 2 the check-out. The staff PIN is copied from
            // settings, and IsTried starts false.
            Assert.Equal((1, "1001", true, false, "1234", false), (queued[0].Type, queued[0].ClientId, queued[0].IsBarCode, queued[0].IsTelNumUsed, queued[0].StaffPin, queued[0].IsTried));
            Assert.Equal((2, "07700900123", false, true), (queued[1].Type, queued[1].ClientId, queued[1].IsBarCode, queued[1].IsTelNumUsed));
            // The stored Unix time must fall within the last minute, which allows for the time
            // between queueing and this check.
            Assert.InRange(queued[1].UnixDateTime, DateHelper.DateTimeToUnix(DateTime.Now) - 60, DateHelper.DateTimeToUnix(DateTime.Now));
        }

        [Fact]
        public async Task PushSendsOldestFirstAndKeepsOnlyTheRejectedEntry()
        {
            var day = new DateTime(2026, 12, 1);
            var repository = _userService.AppDatabase.UnsentCheckInOut;
            // Entries are saved out of time order (14:30, then 10:00, then 09:05), so the expected
            // send order shows the push sorts by time rather than by insertion.
            await repository.SaveDataAsync(Queued(2, "1002", day.AddHours(14).AddMinutes(30)));
            await repository.SaveDataAsync(Queued(1, "4242", day.AddHours(10)));
            await repository.SaveDataAsync(Queued(1, "1001", day.AddHours(9).AddMinutes(5)));
            // The request count before the push is kept so that only the push's own requests are
            // examined.
            var sentBefore = TestEnvironment.Server.Requests.Count;
            var reports = new List<(string, double)>();

            var sync = new CheckInOutDataSyncService(_userService, _httpService);
            Assert.True(await sync.GetOfflineDataAvailable());
            // The callback receives each server code with the fraction of entries done, so three
            // entries report 1/3, 2/3 and 1.
            Assert.True(await sync.PushDataToServer((code, progress) => reports.Add((code, progress))));

            var sent = TestEnvironment.Server.Requests.Skip(sentBefore).ToList();
            Assert.Equal(3, sent.Count);
            Assert.Contains("action=checkin&mcode=123&pin=1234&cdate=2026-12-01&ctime=09:05&source=1&method=M&cld=1001", sent[0]);
            Assert.Contains("&ctime=10:00&", sent[1]);
            Assert.Contains("action=checkout&mcode=123&pin=1234&cdate=2026-12-01&ctime=14:30&source=1&method=M&cld=1002", sent[2]);
            // The rejected 4242 entry still reports 2/3, so a rejection counts toward progress and
            // does not stop the push.
            Assert.Equal(new[] { ("1000", 1 / 3.0), ("1100", 2 / 3.0), ("1000", 1.0) }, reports);
            // Accepted entries are removed; only the rejected one stays, marked as tried and
            // holding the server's error text.
            var left = Assert.Single(await repository.GetAllDataAsync());
            Assert.Equal(("4242", true, "Invalid Client ID"), (left.ClientId, left.IsTried, left.Error));
        }

        [Fact]
        public async Task LogoutClearsTheSettingsAndTheQueue()
        {
            // Scan mode 3 is set first so that the reset to 1 after logout can be seen.
            _userService.UpdateDefaultCheckInOutMode("3");
            await new CheckInCheckOutService(_httpService, _userService).CheckInUserOffline("1001");

            await _userService.LogoutUser();

            Assert.False(_userService.LoggedIn);
            Assert.Equal(("", "", "", "1"), (SettingsExtension.StaffPinConfig, SettingsExtension.MCODEConfig, SettingsExtension.DomainUrlConfig, SettingsExtension.DefaultScanMode));
            // Logout must also empty the unsent queue, including the row queued just above.
            Assert.Equal(0, await _userService.AppDatabase.UnsentCheckInOut.GetDataCount());
        }

        [Fact]
        public void SaveUserConfigurationKeepsASettingGivenNullOrEmpty()
        {
            // A null PIN and an empty MCode both keep their stored values, and only the non-empty
            // URL replaces the stored one.
            _userService.SaveUserConfiguration(null, "", "http://127.0.0.1:9");

            Assert.Equal(("1234", "123", "http://127.0.0.1:9"), (SettingsExtension.StaffPinConfig, SettingsExtension.MCODEConfig, SettingsExtension.DomainUrlConfig));
        }

        /// <summary>
        /// Builds a queue row like the offline path does, with PIN 1234, matching local and Unix
        /// times, an empty error and IsTried left at its default.
        /// </summary>
        static DbUnsentCheckInOut Queued(int type, string clientId, DateTime at)
        {
            return new DbUnsentCheckInOut { Type = type, ClientId = clientId, StaffPin = "1234", DateTimeCheckInOut = at, UnixDateTime = DateHelper.DateTimeToUnix(at), Error = string.Empty };
        }
    }
}
