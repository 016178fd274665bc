// Stand-in for ZXing.Net.Mobile.Forms' scanner view: there is no camera, so a code reaches the
// page only through RaiseScanResult.
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerView : View
    {
        public event ScanResultDelegate OnScanResult;

        public bool IsScanning { get; set; }

        public bool IsTorchOn { get; set; }

        public void RaiseScanResult(Result result)
        {
            OnScanResult?.Invoke(result);
        }
    }
}
