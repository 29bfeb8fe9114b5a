/*
 * Code-behind for the synthesis panel. It keeps the first open MainWindow found at construction
 * and asks it to close the panel when closed.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent
{
    /// <summary>
    /// Synth.xaml 的交互逻辑
    /// </summary>
    public partial class Synth : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public Synth()
        {
            InitializeComponent();
        }

        private void CloseSynth(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseSynth();
        }
    }
}
