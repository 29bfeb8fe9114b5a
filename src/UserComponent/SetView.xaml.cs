/*
 * Code-behind for a settings panel that shows app name and version, lets the user pick three
 * highlight colors and toggle three switches, and checks for updates. Every choice is written
 * straight to UserInfo settings as a string, and SetView_Loaded reads those same keys back, so
 * stored values round-trip through the same string forms. Color picks for pause and polyphone also
 * call MainWindow.ChangeColor. The update check asks the server through RequestApi.GrayControl and
 * may open MainWindow's mandatory update view.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using synonia.Api;
using synonia.Common;
using synonia.Utils;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace synonia.UserComponent
{
    public partial class SetView : UserControl
    {
        /// <summary>
        /// The first open MainWindow when the control is constructed; the close, color and update
        /// handlers call into it.
        /// </summary>
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;
        public SetView()
        {
            InitializeComponent();
            // Settings are applied in Loaded rather than here, so each time the control enters the
            // visual tree it shows the values stored at that moment.
            this.Loaded += SetView_Loaded;
            this.currentVersion.Text = APP.CurrentVersion;
            this.softName.Text = APP.AppName;
            this.webSite.Text = "https://www.voicetool.example/";
        }
        private void SetView_Loaded(object sender, RoutedEventArgs e)
        {
            // Stored colors are strings such as those written by SolidColorBrush.ToString in the
            // select handlers, like "#FF112233", which BrushConverter parses back into a brush.
            string pauseColor = UserInfo.GetSettingString("PauseColor");
            string polyphoneColor = UserInfo.GetSettingString("PolyphoneColor");
            string readAloudColor = UserInfo.GetSettingString("ReadAloudColor");
            // A missing or empty setting keeps the background defined in XAML.
            if (pauseColor != null && pauseColor != "")
            {
                this.pauseColor.Background = (Brush)new BrushConverter().ConvertFrom(pauseColor);
            }
            if (polyphoneColor != null && polyphoneColor != "")
            {
                this.polyphoneColor.Background = (Brush)new BrushConverter().ConvertFrom(polyphoneColor);
            }
            if (readAloudColor != null && readAloudColor != "")
            {
                this.readAloudColor.Background = (Brush)new BrushConverter().ConvertFrom(readAloudColor);
            }

            // Missing or empty counts as on; "True" or "False" set the box; any other stored text
            // leaves the checkbox as the XAML declares it.
            string pauseSwitch = UserInfo.GetSettingString("PauseSwitch");
            if (pauseSwitch != null && pauseSwitch != "")
            {
                if (pauseSwitch == "True")
                {
                    this.pauseSwitch.IsChecked = true;
                }
                else if (pauseSwitch == "False")
                {
                    this.pauseSwitch.IsChecked = false;
                }
            }
            else
            {
                this.pauseSwitch.IsChecked = true;
            }

            string polyphoneSwitch = UserInfo.GetSettingString("PolyphoneSwitch");
            if (polyphoneSwitch != null && polyphoneSwitch != "")
            {
                if (polyphoneSwitch == "True")
                {
                    this.polyphoneSwitch.IsChecked = true;
                }
                else if (polyphoneSwitch == "False")
                {
                    this.polyphoneSwitch.IsChecked = false;
                }
            }
            else
            {
                this.polyphoneSwitch.IsChecked = true;
            }

            string readAloudSwitch = UserInfo.GetSettingString("ReadAloudSwitch");
            if (readAloudSwitch != null && readAloudSwitch != "")
            {
                if (readAloudSwitch == "True")
                {
                    this.readAloudSwitch.IsChecked = true;
                }
                else if (readAloudSwitch == "False")
                {
                    this.readAloudSwitch.IsChecked = false;
                }
            }
            else
            {
                this.readAloudSwitch.IsChecked = true;
            }
        }

        private void CloseSetPopup(object sender, RoutedEventArgs e)
        {
            this._mainWindow.CloseSetPopup();
        }

        private void pauseColor_Select(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The WinForms dialog returns a System.Drawing.Color, so its four channels are copied
            // one by one into a WPF Color, alpha included.
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(
                    colorDialog.Color.A, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                SolidColorBrush myBrush = new SolidColorBrush(color);
                this.pauseColor.Background = myBrush;
                // Stored as the brush's hex string so SetView_Loaded can rebuild the same color
                // later.
                UserInfo.UpdateSettingString("PauseColor", myBrush.ToString());
                // Lets the main window pick up the new color straight away.
                this._mainWindow.ChangeColor();
            }
        }

        private void polyphoneColor_Select(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(
                    colorDialog.Color.A, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                SolidColorBrush myBrush = new SolidColorBrush(color);
                this.polyphoneColor.Background = myBrush;
                UserInfo.UpdateSettingString("PolyphoneColor", myBrush.ToString());
                this._mainWindow.ChangeColor();
            }
        }

        private void ReadAloudColor_Select(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(
                    colorDialog.Color.A, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                SolidColorBrush myBrush = new SolidColorBrush(color);
                this.readAloudColor.Background = myBrush;
                UserInfo.UpdateSettingString("ReadAloudColor", myBrush.ToString());
            }
        }
        private void PauseSwitch(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so a checked box stores "True" and an unchecked one
            // "False", the two strings SetView_Loaded compares against.
            UserInfo.UpdateSettingString("PauseSwitch", this.pauseSwitch.IsChecked.ToString());
        }

        private void PolyphoneSwitch(object sender, RoutedEventArgs e)
        {
            UserInfo.UpdateSettingString("PolyphoneSwitch", this.polyphoneSwitch.IsChecked.ToString());
        }

        private void ReadAloudSwitch(object sender, RoutedEventArgs e)
        {
            UserInfo.UpdateSettingString("ReadAloudSwitch", this.readAloudSwitch.IsChecked.ToString());
        }

        /// <summary>
        /// async void because it is an event handler; the method returns to the UI at the await and
        /// resumes when the server replies.
        /// </summary>
        private async void UpdateSoft(object sender, RoutedEventArgs e)
        {
            var res =
                await RequestApi.GrayControl(null);
            // Only a status of "0" is handled; any other status ends the handler with no message
            // and nothing saved.
            if (res["status"].ToString().Equals("0"))
            {
                // The value is read as two parts separated by '|'; the first is parsed as a
                // Version, and the whole string is saved afterwards.
                String resVer = res["newversioncode"].ToString();
                String newVer = resVer.Split('|')[0];
                String ver = resVer.Split('|')[1];
                // The versions are compared part by part, so "1.3" and "2.0" are newer than
                // "1.2.3". A newer server version opens the mandatory update; otherwise the user is
                // told this is the latest version.
                Version newVersion = new Version(newVer);
                // APP.CurrentVersion must also parse as a Version, e.g. "1.2.3".
                Version selfVersion = new Version(APP.CurrentVersion);
                if (selfVersion < newVersion)
                {
                    this._mainWindow.ShowUpdate_Mandatory();
                }
                else
                {
                    MessageBox.Show("已是最新版本！");
                }
                // Saved whichever branch ran, so the last value the server reported is kept.
                UserInfo.UpdateSettingString("newversioncode", resVer);
            }
        }

        private void GotoWebSite(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Opening the address through explorer.exe hands it to the system's default
                // handler; any failure to start the process is caught and ignored.
                System.Diagnostics.Process.Start("explorer.exe", "https://www.voicetool.example/");
            }
            catch (Exception) { }
        }
    }
}
