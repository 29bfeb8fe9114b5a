/*
 * Code-behind for the background-music panel. Its close handler asks the main window to close the
 * panel, and the main window is found once, at construction, as the first open MainWindow.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent
{
    /// <summary>
    /// BackgroundMusic.xaml 的交互逻辑
    /// </summary>
    public partial class BackgroundMusic : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public BackgroundMusic()
        {
            InitializeComponent();
        }

        private void CloseBackgroundMusic(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseBackgroundMusic();
        }
    }
}
