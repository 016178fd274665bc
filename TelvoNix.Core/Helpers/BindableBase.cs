using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TelvoNix.Core.Helpers
{
    /// <summary>
    /// Base for models that tell bound views when a property changes.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
