/*
 * Code-behind for a compiled-XAML content page that implements IMainView and IRootView and only
 * loads its markup when constructed.
 */
using TelvoNix.Infrastructure;
using TelvoNix.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelvoNix.Areas.Configuration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfigurationPage : BaseContentPage, IMainView, IRootView
	{
		#region Constructor

		public ConfigurationPage()
		{
			// Builds the controls declared in the page's XAML, so named elements stay null until
			// this call runs.
			InitializeComponent();
		}

		#endregion
	}
}
