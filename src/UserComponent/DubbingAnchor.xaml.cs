/*
 * Code-behind for the dubbing-anchor panel. At construction it finds the first open MainWindow,
 * and its close handler asks that window to close the panel.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent
{
    /// <summary>
    /// DubbingAnchor.xaml 的交互逻辑
    /// </summary>
    public partial class DubbingAnchor : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public DubbingAnchor()
        {
            InitializeComponent();
        }

        private void CloseDubbingAnchor(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseDubbingAnchor();
        }
    }
}
