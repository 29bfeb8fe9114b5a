/*
 * Runs the QR-code sign-in. Each time the view loads, it requests a ticket and a QR image, then
 * polls the sign-in status with that ticket every two seconds. When the server reports status "0",
 * it saves the account fields as settings and has the main window refresh its login state and
 * close this view. Nothing here stops the timer or clears the image; that is left to callers of
 * Timer_Stop and Clear_wxLoginQrcode.
 */
using Newtonsoft.Json.Linq;
using synonia.Api;
using synonia.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace synonia.Views
{
    /// <summary>
    /// LoginView.xaml 的交互逻辑
    /// </summary>
    public partial class LoginView : UserControl
    {
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
        private string ticket;

        public LoginView()
        {
            InitializeComponent();
            timer.Tick += CheckLoginStatus;
            // 每次显示时取新的二维码
            Loaded += ShowLoginQrcode;
        }

        private async void ShowLoginQrcode(object sender, RoutedEventArgs e)
        {
            JObject qrcode = await RequestApi.WxLoginQrcode(null);
            // A failed request comes back as {"status":"-1"} without a ticket, so the old image
            // stays and no polling starts here.
            if (qrcode["ticket"] == null)
            {
                return;
            }
            ticket = qrcode["ticket"].ToString();
            wxLoginQrcode.Source = new BitmapImage(new Uri(qrcode["qrcode"].ToString()));
            timer.Start();
        }

        //扫码后保存账号信息
        private async void CheckLoginStatus(object sender, EventArgs e)
        {
            JObject loginStatus = await RequestApi.WxLoginStatus(new JObject { { "ticket", ticket } });
            // Any other status, including "-1" from a failed request, just waits for the next tick
            // two seconds later.
            if (loginStatus["status"].ToString() != "0")
            {
                return;
            }
            foreach (string key in new[] { "userid", "vipendtime", "vipStatus", "svipendtime", "isinsvip", "upsvipmonths", "viptextnum", "freetextnum",
                "viptextsize", "freetextsize", "userImage", "userName", "localUserImage", "telephone" })
            {
                // Keys missing from the reply are saved as empty strings, so they overwrite values
                // left by an earlier account instead of keeping them.
                UserInfo.UpdateSettingString(key, loginStatus["data"][key]?.ToString() ?? "");
            }
            this._mainWindow.ChangeLoginStatus();
            this._mainWindow.CloseLogin();
        }

        public void Timer_Stop()
        {
            timer.Stop();
        }

        public void Clear_wxLoginQrcode()
        {
            wxLoginQrcode.Source = null;
        }

        private void CloseLogin(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseLogin();
        }
    }
}
