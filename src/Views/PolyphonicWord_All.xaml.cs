/*
 * Code-behind for the polyphonic-word editor. SetText loads text into its box. The replace button
 * hands the edited text to the main window and then closes the view, while the close button only
 * closes it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.Views
{
    /// <summary>
    /// PolyphonicWord_All.xaml 的交互逻辑
    /// </summary>
    public partial class PolyphonicWord_All : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public PolyphonicWord_All()
        {
            InitializeComponent();
        }

        public void SetText(string text)
        {
            polyphonicText.Text = text;
        }

        //替换工作区文本并关闭
        private void ReplaceAllPolyphonicWord(object sender, RoutedEventArgs e)
        {
            this._mainWindow.ReplaceAllPolyphonicWord(polyphonicText.Text);
            // The main window's close handler is called directly with a null sender and null
            // arguments, since no routed event is passed on.
            this._mainWindow.ClosePolyphonicCharacterView(null, null);
        }

        private void ClosePolyphonicCharacterView(object sender, RoutedEventArgs e)
        {
            this._mainWindow.ClosePolyphonicCharacterView(null, null);
        }
    }
}
