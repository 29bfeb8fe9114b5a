/*
 * Base class that raises PropertyChanged so bound views refresh when a derived class reports a
 * changed property.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace synonia.Common
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When called inside a property setter without an argument, the compiler fills in that
        /// property's name.
        /// </summary>
        public void onPropertyChanged([CallerMemberName] string propName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
    }
}
