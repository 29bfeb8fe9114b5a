/*
 * Code-behind for the mandatory-update notice. On each Loaded event it fills the new version and
 * its notes from the saved "newversioncode" setting, and its close handler asks the main window to
 * close it.
 */
using synonia.Utils;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent
{
    /// <summary>
    /// Update_Mandatory.xaml 的交互逻辑
    /// </summary>
    public partial class Update_Mandatory : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public Update_Mandatory()
        {
            InitializeComponent();
            this.Loaded += Update_Mandatory_Loaded;
        }

        //"newversioncode"为"版本|更新内容"
        private void Update_Mandatory_Loaded(object sender, RoutedEventArgs e)
        {
            string[] newversioncode = UserInfo.GetSettingString("newversioncode").Split('|');
            newVersion.Text = newversioncode[0];
            // For example, "1.2.3|Fixes" gives "1.2.3" and "Fixes". A value with no '|' has no
            // second element, and this line throws.
            versionContent.Text = newversioncode[1];
        }

        private void CloseUpdate_Mandatory(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseUpdate_Mandatory();
        }
    }
}
