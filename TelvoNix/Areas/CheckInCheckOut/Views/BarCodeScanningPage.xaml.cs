/*
 * Hosts a barcode scanner view. It passes each decoded ZXing result to whoever subscribed to
 * OnScanned, and a tap on the torch icon switches the scanner's torch on or off. The icon is shown
 * only when the resolved ITorchAvailable service reports a torch.
 */
using System;
using TelvoNix.Areas.CheckInCheckOut.ViewModels;
using TelvoNix.Infrastructure;
using TelvoNix.Core.Interfaces;
using ZXing;

using Xamarin.Forms;

namespace TelvoNix.Areas.CheckInCheckOut.Views
{
    public partial class BarCodeScanningPage : BaseContentPage
    {
        /// <summary>
        /// Invoked with this page as sender; while it is null, scan results are dropped.
        /// </summary>
        public EventHandler<ScanPageEventArgs> OnScanned { get; set; }

        public bool IsTorchOn { get; set; }

        public BarCodeScanningPage()
        {
            InitializeComponent();
            BindingContext = new BarCodeScanningPageViewModel();

            var hw = App.Container.GetInstance<ITorchAvailable>();

            // With no ITorchAvailable instance, the icon's visibility is left as it was.
            if (hw != null)
                torchIcon.IsVisible = hw.IsTorchAvailable();
        }

        void Handle_OnScanResult(Result result)
        {
            OnScanned?.Invoke(this, new ScanPageEventArgs { Result = result });
        }

        /// <summary>
        /// Flips the scanner's torch and records the new state in IsTorchOn, so the next tap
        /// reverses it.
        /// </summary>
        void Handle_TorchClicked(object sender, EventArgs e)
        {
            if (IsTorchOn)
            {
                _scanView.IsTorchOn = false;

                IsTorchOn = false;
            }
            else
            {
                _scanView.IsTorchOn = true;

                IsTorchOn = true;
            }
        }
    }

    public class ScanPageEventArgs : EventArgs
    {
        public Result Result { set; get; }
    }
}
