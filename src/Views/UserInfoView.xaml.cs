/*
 * Code-behind for the account page. Three radio buttons switch between panels 1, 2 and 4,
 * FlushUserInfo copies the saved account settings into the text fields, and the close button asks
 * the main window to close the view.
 */
using synonia.Utils;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.Views
{
    /// <summary>
    /// UserInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class UserInfoView : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public UserInfoView()
        {
            InitializeComponent();
        }

        public void RadioButton1_Checked(object sender, RoutedEventArgs e)
        {
            ShowPanel(RadioButton1, panel1);
        }

        public void RadioButton2_Checked(object sender, RoutedEventArgs e)
        {
            ShowPanel(RadioButton2, panel2);
        }

        public void RadioButton4_Checked(object sender, RoutedEventArgs e)
        {
            ShowPanel(RadioButton4, panel4);
        }

        //选中按钮，只显示它的面板
        private void ShowPanel(RadioButton radioButton, UIElement panel)
        {
            // Setting IsChecked lets callers open a tab from code. When this runs from a Checked
            // handler, the button is already checked, so no second Checked event follows.
            radioButton.IsChecked = true;
            // Collapsing all three panels before showing the chosen one leaves exactly one panel
            // visible, whatever was shown before.
            panel1.Visibility = Visibility.Collapsed;
            panel2.Visibility = Visibility.Collapsed;
            panel4.Visibility = Visibility.Collapsed;
            panel.Visibility = Visibility.Visible;
        }

        //刷新账号信息
        public void FlushUserInfo()
        {
            userName.Text = UserInfo.GetSettingString("userName");
            userId.Text = UserInfo.GetSettingString("userid");
            telephone.Text = UserInfo.GetSettingString("telephone");
            // Only the exact string "1" counts as active. An unset or any other value shows the
            // not-opened text instead of an expiry.
            vip.Text = "1" == UserInfo.GetSettingString("vipStatus") ? "VIP到期：" + UserInfo.GetSettingString("vipendtime") : "未开通VIP";
            svip.Text = "1" == UserInfo.GetSettingString("isinsvip") ? "SVIP到期：" + UserInfo.GetSettingString("svipendtime") : "未开通SVIP";
        }

        private void CloseUserInfo(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseUserInfo();
        }
    }
}
