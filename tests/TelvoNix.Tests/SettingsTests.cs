/*
 * Drives the settings page through the AppDriver helpers. Each test starts from a new data folder,
 * with the app configured for scan mode 2 and already on the settings page. Tapping a tile opens a
 * popup, and Save either shows a validation label in that popup or closes it and writes
 * SettingsExtension. Shown then reads the saved value back from the page. The scan mode test
 * follows the saved mode into the check-in popup, and logout passes a confirmation dialog before
 * the configuration page opens.
 */
using System.Threading.Tasks;
using Host;
using TelvoNix.Areas.CheckInCheckOut.Views.Popup;
using TelvoNix.Areas.Configuration.Views;
using TelvoNix.Areas.Settings.Views;
using TelvoNix.Areas.Settings.Views.Popup;
using TelvoNix.Core.Helpers;
using Xamarin.Forms;
using Xunit;
using XF.Material.Forms.UI;
using static TelvoNix.Tests.AppDriver;

namespace TelvoNix.Tests
{
    /// <summary>
    /// The settings page, each of its tiles and logout, from a tap to what the pages show.
    /// </summary>
    public class SettingsTests
    {
        public SettingsTests()
        {
            TestEnvironment.NewDataFolder();
            // Scan mode 2 is shown as Client ID and is selected at radio index 1 in the scan mode
            // test.
            StartConfigured("2");
            Tap("SETTINGS");
        }

        /// <summary>
        /// Finds a tile by its heading label and returns the text of the second child in the
        /// heading's StackLayout. A different layout makes the casts fail.
        /// </summary>
        string Shown(string tile)
        {
            var heading = Label(CurrentPage, tile);
            return ((Label)((StackLayout)heading.Parent).Children[1]).Text;
        }

        [Fact]
        public void SettingsPageShowsTheStoredSettingsAndGoesBack()
        {
            Assert.IsType<SettingsPage>(CurrentPage);
            Assert.Equal(("1234", "123", TestEnvironment.ServerUrl, "Client ID"), (Shown("Staff PIN"), Shown("MCode"), Shown("Server URL"), Shown("Default scan mode")));
            // The version tile must show the running app version, and that version must not be
            // empty.
            Assert.Equal(Xamarin.Essentials.VersionTracking.CurrentVersion, Shown("App Version"));
            Assert.NotEmpty(Shown("App Version"));

            // The first ImageButton found on the page leads back to MainPage.
            Tap(Find<ImageButton>(CurrentPage));

            Assert.IsType<MainPage>(CurrentPage);
        }

        [Fact]
        public void StaffPinPopupRefusesAShortPinAndSavesAValidOne()
        {
            Tap(Label(CurrentPage, "Staff PIN"));
            Assert.IsType<EditStaffPinPopup>(TopPopup);
            Assert.Equal("1234", Find<Entry>(TopPopup).Text);
            // Two characters is below the three-character minimum, so Save keeps the popup open
            // and shows the message.
            Type("12", "Staff PIN");
            Tap("Save");
            Assert.True(Label(TopPopup, "The staff PIN must be at least 3 characters").IsVisible);
            // Cancel closes the popup without saving, so the stored PIN is still 1234.
            Tap("Cancel");
            Assert.Null(TopPopup);
            Assert.Equal("1234", SettingsExtension.StaffPinConfig);

            Tap(Label(CurrentPage, "Staff PIN"));
            // A six-digit PIN passes, and it is both stored and shown on the tile.
            Type("567890", "Staff PIN");
            Tap("Save");

            Assert.Null(TopPopup);
            Assert.Equal(("567890", "567890"), (SettingsExtension.StaffPinConfig, Shown("Staff PIN")));
        }

        [Fact]
        public void MCodePopupTakesExactlyThreeCharacters()
        {
            Tap(Label(CurrentPage, "MCode"));
            Assert.Equal("123", Find<Entry>(TopPopup).Text);
            Type("45", "MCode");
            Tap("Save");
            Assert.True(Label(TopPopup, "The MCode must be 3 characters").IsVisible);

            // After four characters are typed, only the first three, 456, are saved.
            Type("4567", "MCode");
            Tap("Save");

            Assert.Null(TopPopup);
            Assert.Equal(("456", "456"), (SettingsExtension.MCODEConfig, Shown("MCode")));
        }

        [Fact]
        public void ServerUrlPopupRefusesABadUrlAndSavesAGoodOne()
        {
            Tap(Label(CurrentPage, "Server URL"));
            Assert.IsType<EditDomainUrlPopup>(TopPopup);
            Assert.Equal(TestEnvironment.ServerUrl, Find<Entry>(TopPopup).Text);
            // This URL lacks the colon after the scheme and is refused.
            Type("http//127.0.0.1:5080", "Server URL");
            Tap("Save");
            Assert.True(Label(TopPopup, "Please enter a valid server URL").IsVisible);

            // A https URL with a port and a path is accepted and saved exactly as typed.
            Type("https://checkin.example:8443/app", "Server URL");
            Tap("Save");

            Assert.Null(TopPopup);
            Assert.Equal(("https://checkin.example:8443/app", "https://checkin.example:8443/app"), (SettingsExtension.DomainUrlConfig, Shown("Server URL")));
        }

        [Fact]
        public void ScanModePopupSavesTheChosenModeThatCheckInThenOpens()
        {
            Tap(Label(CurrentPage, "Default scan mode"));
            var modes = Find<MaterialRadioButtonGroup>(TopPopup);
            // Stored mode 2 appears at index 1, because modes are stored one-based and the radio
            // group counts from zero.
            Assert.Equal(1, modes.SelectedIndex);
            Assert.Equal(new[] { "BarCode", "Client ID", "Client Telephone number" }, modes.Choices);

            // Index 2 is saved as mode 3, and the check-in button then opens the telephone-number
            // popup.
            modes.SelectedIndex = 2;
            Tap("Save");

            Assert.Null(TopPopup);
            Assert.Equal(("3", "Client Telephone number"), (SettingsExtension.DefaultScanMode, Shown("Default scan mode")));
            Tap(Find<ImageButton>(CurrentPage));
            Tap(CheckInButton);
            Assert.IsType<InputTelephoneNumberPopup>(TopPopup);
        }

        [Fact]
        public async Task LogoutAsksThenClearsEverythingAndOpensTheConfigurationPage()
        {
            // An offline entry is queued first so that the emptied queue can be checked after
            // logout.
            await App.Container.GetInstance<Core.Services.Interfaces.ICheckInCheckOutService>().CheckInUserOffline("1001");
            Tap(Label(CurrentPage, "Logout"));
            // Answering no leaves the settings page in place and the PIN unchanged.
            await Answer("Logging out clears the settings and deletes the unsent entries. Log out?", false);
            Assert.IsType<SettingsPage>(CurrentPage);
            Assert.Equal("1234", SettingsExtension.StaffPinConfig);

            Tap(Label(CurrentPage, "Logout"));
            await Answer("Logging out clears the settings and deletes the unsent entries. Log out?");

            // Navigation after logout is awaited rather than asserted at once.
            await Until(() => CurrentPage is ConfigurationPage, "the configuration page");
            Assert.Equal(("", "", "", "1"), (SettingsExtension.StaffPinConfig, SettingsExtension.MCODEConfig, SettingsExtension.DomainUrlConfig, SettingsExtension.DefaultScanMode));
            Assert.Equal(0, await App.Locator.MainPage._userService.AppDatabase.UnsentCheckInOut.GetDataCount());
            // Restarting the app with the cleared settings opens the configuration page.
            AppHost.Start();
            Assert.IsType<ConfigurationPage>(CurrentPage);
        }
    }
}
