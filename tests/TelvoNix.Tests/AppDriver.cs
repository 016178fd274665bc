using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Host;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TelvoNix.Core.Helpers;
using TelvoNix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace TelvoNix.Tests
{
    /// <summary>
    /// Drives the app as a user would: finds views, types, taps and answers alerts.
    /// </summary>
    public static class AppDriver
    {
        /// <summary>
        /// Starts the app with the staff PIN, MCode and server URL saved, and this scan mode.
        /// </summary>
        public static void StartConfigured(string scanMode = "1")
        {
            SettingsExtension.StaffPinConfig = "1234";
            SettingsExtension.MCODEConfig = "123";
            SettingsExtension.DomainUrlConfig = TestEnvironment.ServerUrl;
            SettingsExtension.DefaultScanMode = scanMode;
            AppHost.Start();
        }

        public static MainPageViewModel Main => App.Locator.MainPage;

        public static ImageButton CheckInButton => Find<ImageButton>(CurrentPage, b => b.Command == Main.CheckInCommand);

        public static ImageButton CheckOutButton => Find<ImageButton>(CurrentPage, b => b.Command == Main.CheckOutCommand);

        public static Button UnsentButton => Find<Button>(CurrentPage, b => b.Command == Main.UnsentCommand);

        public static Page CurrentPage => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        public static PopupPage TopPopup => PopupNavigation.Instance.PopupStack.LastOrDefault();

        public static IEnumerable<Element> Descendants(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                    yield return descendant;
            }
        }

        public static T Find<T>(Element root, Func<T, bool> match = null) where T : Element
        {
            return Descendants(root).OfType<T>().Single(e => match == null || match(e));
        }

        public static Label Label(Element root, string text) => Find<Label>(root, l => l.Text == text);

        public static void Tap(string text, Element root = null)
        {
            Tap(Find<Button>(root ?? (Element)TopPopup ?? CurrentPage, b => b.Text == text));
        }

        /// <summary>
        /// Clicks a button; taps any other view through its own tap gesture, or the nearest
        /// parent's.
        /// </summary>
        public static void Tap(View view)
        {
            if (view is IButtonController button)
            {
                button.SendClicked();
                return;
            }
            while (!view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                view = (View)view.Parent;
            view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);
        }

        /// <summary>
        /// Clears the entry, then types the text a key at a time.
        /// </summary>
        public static void Type(string text, string placeholder, Element root = null)
        {
            var entry = Find<Entry>(root ?? (Element)TopPopup ?? CurrentPage, e => e.Placeholder == placeholder);
            entry.Text = string.Empty;
            foreach (var key in text)
                entry.Text += key;
        }

        public static async Task Until(Func<bool> condition, string what)
        {
            for (var waited = 0; !condition(); waited += 20)
            {
                Assert.True(waited < 10000, "Timed out waiting for " + what);
                await Task.Delay(20);
            }
        }

        /// <summary>
        /// Waits for an alert with this message and answers it.
        /// </summary>
        public static async Task Answer(string message, bool accept = true)
        {
            await Until(() => AppHost.OpenAlerts.Any(a => a.Message == message), "the alert " + message);
            AppHost.OpenAlerts.First(a => a.Message == message).SetResult(accept);
        }
    }
}
