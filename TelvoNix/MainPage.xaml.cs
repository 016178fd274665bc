/*
 * Main Xamarin.Forms page, a BaseContentPage also typed as IRootView and IMainView.
 */
using TelvoNix.Infrastructure;
using TelvoNix.Interfaces;
using TelvoNix.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;

namespace TelvoNix
{
    [DesignTimeVisible(false)]
    public partial class MainPage : BaseContentPage, IRootView, IMainView
    {
        public MainPage()
        {
            // Builds the XAML-declared layout; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
