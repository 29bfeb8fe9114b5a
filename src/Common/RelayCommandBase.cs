using System;
using System.Windows.Input;

namespace synonia.Common
{
    public class RelayCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// With no DoCanExecute set this returns false, so bound controls stay disabled.
        /// </summary>
        public bool CanExecute(object parameter) => this.DoCanExecute?.Invoke(parameter) ?? false;

        public void Execute(object parameter) => this.DoExecute?.Invoke(parameter);

        public Action<object> DoExecute { get; set; }

        public Func<object, bool> DoCanExecute { get; set; }
    }
}
