/*
 * Code-behind for the report popup. The first open MainWindow is found when the control is built,
 * and the close handler asks that window to close the popup.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent
{
    /// <summary>
    /// ReportPopup.xaml 的交互逻辑
    /// </summary>
    public partial class ReportPopup : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public ReportPopup()
        {
            InitializeComponent();
        }

        private void CloseReportPopup(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseReportPopup();
        }
    }
}
