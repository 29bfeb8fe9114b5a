/*
 * Code-behind for the VIP purchase view. Two handlers switch its tab control, and OrderFinish
 * closes the payment QR popup and this view, then refreshes the login state.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.Views
{
    /// <summary>
    /// VipView.xaml 的交互逻辑
    /// </summary>
    public partial class VipView : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public VipView()
        {
            InitializeComponent();
        }

        public void ShowSvip(object sender, RoutedEventArgs e)
        {
            // SelectedIndex counts from zero, so 1 selects the second tab and 2 the third; the tab
            // order in the markup must stay in step.
            vipTabs.SelectedIndex = 1;
        }

        public void ShowCharacterPack(object sender, RoutedEventArgs e)
        {
            vipTabs.SelectedIndex = 2;
        }

        //支付完成：关闭支付二维码与开通界面，刷新登录状态
        public void OrderFinish()
        {
            this._mainWindow.ClosePayRQCodePopup();
            this._mainWindow.CloseVip();
            this._mainWindow.ChangeLoginStatus();
        }

        private void CloseVip(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseVip();
        }
    }
}
