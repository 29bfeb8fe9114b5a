/*
 * Code-behind for a rights popup control whose close handler asks the application's open
 * MainWindow to hide the popup.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent
{
    /// <summary>
    /// RightsPopup.xaml 的交互逻辑
    /// </summary>
    public partial class RightsPopup : UserControl
    {
        /// <summary>
        /// Looked up once, when the control is built; the as cast leaves it null if no MainWindow
        /// is open at that moment.
        /// </summary>
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public RightsPopup()
        {
            InitializeComponent();
        }

        private void CloseRightsPopup(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseRightsPopup();
        }
    }
}
