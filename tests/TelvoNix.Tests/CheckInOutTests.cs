/*
 * Runs user flows end to end. Each test starts the app on a fresh data folder, acts through
 * AppDriver's taps, typing and alert answers, then checks the pages and the request strings the
 * test server recorded. Requests may already hold entries from before a test, so a test notes the
 * count first and looks only at later ones, through NextRequest, an index or Skip. The offline
 * tests switch the stub's static airplane mode, which outlives a single test.
 */
using System.Linq;
using System.Threading.Tasks;
using TelvoNix.Areas.CheckInCheckOut.Views;
using TelvoNix.Areas.CheckInCheckOut.Views.Popup;
using TelvoNix.Core.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using ZXing.Net.Mobile.Forms;
using static TelvoNix.Tests.AppDriver;

namespace TelvoNix.Tests
{
    /// <summary>
    /// Setup, check-in and check-out, the offline queue, sync and the unsent list, from a tap to
    /// what the pages and the server show.
    /// </summary>
    public class CheckInOutTests
    {
        readonly CheckInServer.Server _server = TestEnvironment.Server;

        public CheckInOutTests()
        {
            TestEnvironment.NewDataFolder();
        }

        /// <summary>
        /// Waits until more than sentBefore requests exist, then returns the last one. If several
        /// arrive together, that is the newest, not necessarily the first new one.
        /// </summary>
        async Task<string> NextRequest(int sentBefore)
        {
            await Until(() => _server.Requests.Count > sentBefore, "a request to the server");
            return _server.Requests.Last();
        }

        [Fact]
        public async Task FirstRunSetupChecksEachFieldThenSavesAndOpensTheMainPage()
        {
            Host.AppHost.Start();
            // The error label is the one label using the app's ErrorTextColor; Find throws unless
            // exactly one matches.
            var error = Find<Label>(CurrentPage, l => l.TextColor == (Color)Application.Current.Resources["ErrorTextColor"]);
            var url = Find<Entry>(CurrentPage, e => e.Placeholder == "Server URL");

            Type("12", "Staff PIN");
            Tap("CONFIGURE");
            // A two-character PIN fails the at-least-three rule before the MCode is looked at.
            Assert.Equal((true, "The staff PIN must be at least 3 characters"), (error.IsVisible, error.Text));
            // The saved PIN is checked as 1234 at the end, so the x typed here does not reach it.
            Type("1234x", "Staff PIN");
            Type("12", "MCode");
            Tap("CONFIGURE");
            Assert.Equal("The MCode must be 3 characters", error.Text);
            Type("1234", "MCode");
            // Typing 1234 leaves 123 in the MCode entry: the fourth key is not kept.
            Assert.Equal("123", Find<Entry>(CurrentPage, e => e.Placeholder == "MCode").Text);
            // The URL entry starts locked and is unlocked only by tapping the change URL label.
            Assert.False(url.IsEnabled);
            Tap(Label(CurrentPage, "change URL"));
            Assert.True(url.IsEnabled);
            // An address without a scheme is refused, and the page stays open.
            Type("127.0.0.1:5080", "Server URL");
            Tap("CONFIGURE");
            Assert.Equal("Please enter a valid server URL", error.Text);
            Assert.IsNotType<MainPage>(CurrentPage);

            Type(TestEnvironment.ServerUrl, "Server URL");
            Tap("CONFIGURE");

            Assert.IsType<MainPage>(CurrentPage);
            Assert.Equal(("1234", "123", TestEnvironment.ServerUrl), (SettingsExtension.StaffPinConfig, SettingsExtension.MCODEConfig, SettingsExtension.DomainUrlConfig));
        }

        [Fact]
        public async Task ClientIdModeSendsTheTypedIdAndShowsTheSuccess()
        {
            // Scan mode 2 opens the client ID popup from either button.
            StartConfigured("2");

            Tap(CheckInButton);
            Assert.IsType<InputClientIDPopup>(TopPopup);
            // OK with an empty ID keeps the popup open and shows the hint.
            Tap("OK");
            Assert.True(Label(TopPopup, "Please enter a client ID").IsVisible);
            // The count is taken before the ID is sent, so NextRequest waits for this check-in's
            // own request.
            var sent = _server.Requests.Count;
            Type("1001", "Client ID");
            Tap("OK");
            // The popup closes as soon as OK is tapped; the success alert comes afterwards.
            Assert.Null(TopPopup);
            await Answer("Checked in");
            // A typed ID goes as cld with method=M, after the saved MCode and PIN.
            Assert.Matches(@"action=checkin&mcode=123&pin=1234&.*&method=M&cld=1001$", await NextRequest(sent));

            Tap(CheckOutButton);
            // The popup opens empty again, so the earlier ID is not reused.
            Assert.Equal("", Find<Entry>(TopPopup).Text);
            Type("1002", "Client ID");
            Tap("OK");
            await Answer("Checked out");
            Assert.Matches(@"action=checkout&.*&method=M&cld=1002$", _server.Requests.Last());
        }

        [Fact]
        public async Task TelephoneModeSendsTheNumberAsCli()
        {
            // Mode 3 asks for a telephone number, which is sent as cli instead of cld.
            StartConfigured("3");
            var sent = _server.Requests.Count;

            Tap(CheckOutButton);
            Assert.IsType<InputTelephoneNumberPopup>(TopPopup);
            Type("07700900123", "Telephone number");
            Tap("OK");

            await Answer("Checked out");
            Assert.Matches(@"action=checkout&.*&method=M&cli=07700900123$", await NextRequest(sent));
        }

        [Fact]
        public async Task BarcodeModeScansAValidCodeAndRefusesAnInvalidOne()
        {
            StartConfigured("1");
            var main = CurrentPage;

            Tap(CheckInButton);
            var scanner = Assert.IsType<BarCodeScanningPage>(CurrentPage);
            var view = Find<ZXingScannerView>(scanner);
            // The torch is the scanner page's image button with no command; the one with a command
            // is tapped at the end to go back.
            var torch = Find<ImageButton>(scanner, b => b.Command == null);
            Tap(torch);
            Assert.True(view.IsTorchOn);
            Tap(torch);
            Assert.False(view.IsTorchOn);
            var sent = _server.Requests.Count;
            // A valid scan returns to the main page at once and sends method=A rather than M.
            view.RaiseScanResult(new ZXing.Result("1003", null, null, ZXing.BarcodeFormat.CODE_128));
            Assert.Same(main, CurrentPage);
            await Answer("Checked in");
            Assert.Matches(@"action=checkin&.*&method=A&cld=1003$", await NextRequest(sent));

            Tap(CheckOutButton);
            scanner = Assert.IsType<BarCodeScanningPage>(CurrentPage);
            // 10O3 has a letter O where a digit belongs. It is refused with an alert, and the
            // count staying at sent + 1 shows that no request went out.
            Find<ZXingScannerView>(scanner).RaiseScanResult(new ZXing.Result("10O3", null, null, ZXing.BarcodeFormat.CODE_128));
            await Answer("Invalid barcode");
            Assert.Equal(sent + 1, _server.Requests.Count);

            Tap(CheckOutButton);
            Tap(Find<ImageButton>(CurrentPage, b => b.Command != null));
            Assert.Same(main, CurrentPage);
        }

        [Fact]
        public async Task OfflineEntriesAreQueuedAndSentOldestFirstWhenBackOnline()
        {
            StartConfigured("2");
            // The banner is the label's parent, so its visibility is what the test checks.
            var offline = Label(CurrentPage, "Offline: entries are kept and sent later").Parent as View;
            Assert.False(offline.IsVisible);
            Connectivity.SetAirplaneMode(true);
            try
            {
                Assert.True(offline.IsVisible);
                // A second connection holds an exclusive lock on the app's database file. The
                // app's offline writes therefore fail, and each tap must end in the could-not-keep
                // alert instead of a queued entry.
                using (var other = new SQLite.SQLiteConnection(new Host.HostSqlite().GetDatabasePath()))
                {
                    other.Execute("BEGIN EXCLUSIVE");
                    foreach (var button in new[] { CheckInButton, CheckOutButton })
                    {
                        Tap(button);
                        Type("1001", "Client ID");
                        Tap("OK");
                        await Answer("The entry could not be kept to send later");
                    }
                    // Rolling back frees the file for the entries queued below.
                    other.Execute("ROLLBACK");
                }
                // 1001 checks in and out, and 4242 only checks in, giving three queued entries in
                // this order.
                foreach (var (button, client) in new[] { (CheckInButton, "1001"), (CheckInButton, "4242"), (CheckOutButton, "1001") })
                {
                    var queued = Main.UnsentItemCount;
                    Tap(button);
                    Type(client, "Client ID");
                    Tap("OK");
                    await Until(() => Main.UnsentItemCount == queued + 1, "the entry to be queued");
                    // Each entry is made over a second after the one before it, so their times
                    // follow the order they were typed.
                    await Task.Delay(1100);
                }
                Assert.Equal("UNSENT(3)", UnsentButton.Text);
            }
            catch
            {
                // Airplane mode is static, so a failing assertion would otherwise leave later
                // tests offline.
                Connectivity.SetAirplaneMode(false);
                throw;
            }

            var sent = _server.Requests.Count;
            Connectivity.SetAirplaneMode(false);
            // Three requests go out, but one entry stays queued after the sync.
            await Until(() => Main.UnsentItemCount == 1, "the queue to be sent");

            Assert.False(offline.IsVisible);
            Assert.Equal("UNSENT(1)", UnsentButton.Text);
            var requests = _server.Requests.Skip(sent).ToList();
            // The server receives the entries in the order they were queued, oldest first.
            Assert.Equal(3, requests.Count);
            Assert.Matches("action=checkin&.*cld=1001$", requests[0]);
            Assert.Matches("action=checkin&.*cld=4242$", requests[1]);
            Assert.Matches("action=checkout&.*cld=1001$", requests[2]);
        }

        [Fact]
        public async Task MainPageOpeningOnlineSendsTheQueue()
        {
            // Entries are queued before the app starts, so the main page finds them when it opens.
            // As the requests matched below show, these arguments give method=A with cld, then
            // method=M with cli.
            var queue = new Core.Services.CheckInCheckOutService(new Core.Services.HttpService(), new Core.Services.UserService(new Host.HostSqlite()));
            SettingsExtension.StaffPinConfig = "1234";
            await queue.CheckInUserOffline("1002", true);
            await queue.CheckOutUserOffline("07700900456", false, true);
            var sent = _server.Requests.Count;

            StartConfigured();

            // Both conditions are polled together, since the queue can empty before the server's
            // list is seen to grow, or the other way round.
            await Until(() => Main.UnsentItemCount == 0 && _server.Requests.Count == sent + 2, "the queue to be sent");
            Assert.Matches("action=checkin&.*method=A&cld=1002$", _server.Requests[sent]);
            Assert.Matches("action=checkout&.*method=M&cli=07700900456$", _server.Requests[sent + 1]);
        }

        [Fact]
        public async Task UnsentListShowsTheQueueAndDeletesARejectedEntryOnYes()
        {
            StartConfigured();
            await Until(() => UnsentButton.Text == "UNSENT(0)", "the main page's first count");
            Connectivity.SetAirplaneMode(true);
            // This is the app's own service from its container, not a new one as in the other
            // tests.
            var queue = App.Container.GetInstance<Core.Services.Interfaces.ICheckInCheckOutService>();
            await queue.CheckInUserOffline("1001");
            await queue.CheckOutUserOffline("07700900999", false, true);
            // Back online, the check-in is accepted and leaves the queue, while the telephone
            // check-out stays with the server's reason shown in its row.
            Connectivity.SetAirplaneMode(false);
            await Until(() => Main.UnsentItemCount == 1, "the accepted entry to leave the queue");

            Tap(UnsentButton);
            var list = Find<ListView>(CurrentPage);
            await Until(() => list.TemplatedItems.Count() == 1, "the unsent list");
            var cell = (ViewCell)list.TemplatedItems.Single();
            var row = Descendants(cell.View).OfType<Label>().Select(l => l.Text).ToList();
            Assert.Equal(new[] { "OUT", "Staff PIN :", "1234", "Telephone :", "07700900999" }, row.Take(5));
            Assert.Equal("Invalid Client ID", row.Last());
            var delete = Find<ImageButton>(cell.View);
            Assert.True(delete.IsVisible);

            Tap(delete);
            // Answering no keeps the row and sends nothing.
            await Answer("Delete this entry? It will not be sent.", false);
            Assert.Single(list.TemplatedItems);
            Tap(delete);
            await Answer("Delete this entry? It will not be sent.");
            await Until(() => !list.TemplatedItems.Any() && Main.UnsentItemCount == 0, "the entry to be deleted");

            // With the row gone, the page's only image button left is the one that goes back to
            // the main page.
            Tap(Find<ImageButton>(CurrentPage));
            Assert.IsType<MainPage>(CurrentPage);
            Assert.Equal("UNSENT(0)", UnsentButton.Text);
        }
    }
}
