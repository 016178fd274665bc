/*
 * Empty view model for the barcode scanning page, adding nothing to BasePageViewModel.
 */
using TelvoNix.ViewModels;

namespace TelvoNix.Areas.CheckInCheckOut.ViewModels
{
	public class BarCodeScanningPageViewModel : BasePageViewModel
	{
		public BarCodeScanningPageViewModel()
		{
		}

	}
}
