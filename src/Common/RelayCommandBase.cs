using System;
using System.Windows.Input;

namespace synonia.Common
{
    public class RelayCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// With no DoCanExcute set this returns false, so bound controls stay disabled.
        /// </summary>
        public bool CanExecute(object parameter) => this.DoCanExcute?.Invoke(parameter) ?? false;

        public void Execute(object parameter) => this.DoExcute?.Invoke(parameter);

        public Action<object> DoExcute { get; set; }

        public Func<object, bool> DoCanExcute { get; set; }
    }
}
