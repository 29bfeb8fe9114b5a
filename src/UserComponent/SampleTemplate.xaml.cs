/*
 * Code-behind for the sample-template panel. The close handler calls the first open MainWindow,
 * which is looked up once when the control is constructed, to close the panel.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent
{
    /// <summary>
    /// SampleTemplate.xaml 的交互逻辑
    /// </summary>
    public partial class SampleTemplate : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public SampleTemplate()
        {
            InitializeComponent();
        }

        private void CloseSampleTemplate(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseSampleTemplate();
        }
    }
}
