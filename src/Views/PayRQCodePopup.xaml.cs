/*
 * Code-behind for the payment QR-code popup. It locates the first open MainWindow at construction,
 * and its close handler asks that window to close the popup.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.Views
{
    /// <summary>
    /// PayRQCodePopup.xaml 的交互逻辑
    /// </summary>
    public partial class PayRQCodePopup : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public PayRQCodePopup()
        {
            InitializeComponent();
        }

        private void ClosePayRQCodePopup(object sender, RoutedEventArgs e)
        {
            this._mainWindow.ClosePayRQCodePopup();
        }
    }
}
