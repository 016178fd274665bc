/*
 * Checks what the app shows right after AppHost.Start. On a fresh data folder, that is the
 * configuration page. With a saved staff PIN, it is the main page with the queued count. Every
 * page and popup must also get its view model and the app's accent colour. Each test starts from a
 * new data folder made in the constructor, since xUnit builds a new instance of the class for
 * every test.
 */
using System.Threading.Tasks;
using Host;
using TelvoNix.Areas.CheckInCheckOut.ViewModels;
using TelvoNix.Areas.CheckInCheckOut.ViewModels.Popup;
using TelvoNix.Areas.Settings.ViewModels;
using TelvoNix.Areas.Settings.ViewModels.Popup;
using TelvoNix.Core.Helpers;
using TelvoNix.Core.Services;
using TelvoNix.ViewModels;
using Xamarin.Forms;
using Xunit;
using static TelvoNix.Tests.AppDriver;

namespace TelvoNix.Tests
{
    public class AppStartTests
    {
        public AppStartTests()
        {
            TestEnvironment.NewDataFolder();
        }

        [Fact]
        public void FirstStartOpensTheConfigurationPage()
        {
            AppHost.Start();

            Assert.Equal("TelvoNix.Areas.Configuration.Views.ConfigurationPage", CurrentPage.GetType().FullName);
            Assert.Same(App.Locator.ConfigurationPage, CurrentPage.BindingContext);
            // On a first start the URL entry is already filled with a default server address
            // rather than left empty.
            Assert.Equal("https://www.sampledomain.example", Find<Entry>(CurrentPage, e => e.Placeholder == "Server URL").Text);
        }

        [Fact]
        public async Task ConfiguredStartOpensTheMainPageWithTheUnsentCount()
        {
            // A saved staff PIN is all this test sets before the main page is expected. The two
            // offline calls put entries in the database file that the started app then counts.
            SettingsExtension.StaffPinConfig = "1234";
            var queue = new CheckInCheckOutService(new HttpService(), new UserService(new HostSqlite()));
            await queue.CheckInUserOffline("1001");
            await queue.CheckOutUserOffline("1001");

            AppHost.Start();

            Assert.IsType<MainPage>(CurrentPage);
            // The count may arrive after Start returns, so the test polls for it instead of
            // asserting at once.
            await Until(() => UnsentButton.Text == "UNSENT(2)", "the unsent count");
        }

        [Fact]
        public async Task EveryPageAndPopupOpensWithItsViewModel()
        {
            SettingsExtension.StaffPinConfig = "1234";
            // The accent is read from the app's own resources, so the colour checks below compare
            // against whatever the app defines rather than a fixed value.
            var accent = (Color)AppHost.Start().Resources["AccentColor"];
            var navigation = App.Locator.MainPage.NavigationService;

            await navigation.NavigateToAsync<SettingsPageViewModel>();
            Assert.Same(App.Locator.SettingsPage, CurrentPage.BindingContext);
            await navigation.NavigateToAsync<UnsentChecksPageViewModel>();
            Assert.Same(App.Locator.UnsentChecksPage, CurrentPage.BindingContext);
            // This page is built here rather than reached through a view model type, so the check
            // shows that the page sets a binding context of the right type itself.
            await navigation.NavigateToSimplePage(new Areas.CheckInCheckOut.Views.BarCodeScanningPage());
            Assert.IsType<BarCodeScanningPageViewModel>(CurrentPage.BindingContext);
            Assert.Equal(accent, Label(CurrentPage, "Scan barcode").TextColor);

            BasePageViewModel[] popups =
            {
                new InputClientIDPopupViewModel(), new InputTelephoneNumberPopupViewModel(), new EditStaffPinPopupViewModel(),
                new EditMCodePopupViewModel(), new EditDomainUrlPopupViewModel(), new EditDefaultCheckInOutModePopupViewModel()
            };
            // With dynamic, the navigation call is bound against each popup's runtime type rather
            // than BasePageViewModel.
            foreach (dynamic popup in popups)
            {
                await navigation.NavigateToPopupAsync(null, false, popup);
                Assert.Same(popup, TopPopup.BindingContext);
                // Every popup listed must have a Cancel button coloured with the accent.
                Assert.Equal(accent, Find<Button>(TopPopup, b => b.Text == "Cancel").BackgroundColor);
            }
        }
    }
}
