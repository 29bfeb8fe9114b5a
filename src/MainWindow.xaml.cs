/*
 * Hosts the application shell: a frame that shows one page per side-menu entry, plus a set of
 * overlay panels that are shown by adding them to the root element's adorner layer and hidden by
 * removing them. Other code reaches these methods through the static Instance, so most Show and
 * Close pairs are meant to be called from other views. Startup runs in two stages: the constructor
 * builds a few overlays, and Loaded builds the pages and the remaining overlays, picks the adorner
 * layer, selects the first menu, applies the stored login state and then asks the server for
 * control settings. Any method that touches adornerLayer or workSpace needs Loaded to have run
 * first, because both are null until then.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Windows.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;
using synonia.Common;
using synonia.Views;
using synonia.Utils;
using synonia.UserComponent;
using synonia.Common.Context;
using synonia.Common.Utils;
using synonia.UserComponent.ToolsComponent;
using synonia.Api;

namespace synonia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the number of the last clicked menu entry as text. checkedMenu sets it, and
        /// ChangeLoginStatus reads it to rebuild the copywriting page when entry "13" is open.
        /// </summary>
        public static string MenuNo="0";

        /// <summary>
        /// Set in the constructor, so it points to the most recently created window.
        /// </summary>
        public static MainWindow Instance { get; private set; }

        //AdornerLayer
        AdornerLayer adornerLayer;
        /// <summary>
        /// Each overlay wraps one view, and the view stays alive while the overlay is hidden.
        /// Reopening an overlay therefore shows the view with whatever state it had before.
        /// </summary>
        OverlayAdorner adornerLogin;
        OverlayAdorner adornerVip;
        OverlayAdorner adornerLoadingLogin;
        OverlayAdorner adornerLoadingSynth;
        OverlayAdorner adornerLoadingMP4;
        OverlayAdorner adornerLoadingUpload;
        OverlayAdorner adornerLoadingSave;
        OverlayAdorner adornerSynth;
        OverlayAdorner adornerUserInfo;
        OverlayAdorner adornerUpdateMandatory;
        OverlayAdorner adornerLoading;
        OverlayAdorner adornerDubbingAnchor;
        OverlayAdorner adornerBackgroundMusic;
        OverlayAdorner adornerCopywriting;
        OverlayAdorner adornerSampleTemplate;
        OverlayAdorner adornerRights;
        OverlayAdorner adornerReport;
        OverlayAdorner adornerPayRQCode;
        OverlayAdorner adornerSet;
        OverlayAdorner adornerPolyphonicWord_All;
        //导航界面
        WorkSpace workSpace;
        /// <summary>
        /// The constructor never assigns this field. The dubbing-anchor overlay wraps a separate
        /// instance.
        /// </summary>
        DubbingAnchor dubbingAnchor;      
        DialogueDubbing dialogueDubbing;
        SampleTemplate sampleTemplate;
        Works works;

        /// <summary>
        /// These views are kept in fields because methods below call into them directly, such as
        /// timers, tabs, QR images and text.
        /// </summary>
        UserInfoView userInfoView;
        CutAudio cutAudio;
        VipView vipView;
        LoginView loginView;
        PayRQCodePopup payRQCodePopup;
        PolyphonicWord_All polyphonicWord_All;
        Copywriting copywriting;

        public MainWindow()
        {            
            InitializeComponent();
            Instance = this;
            // Gives the window a fresh CommonViewModel as the data context for its bindings.
            this.DataContext = new CommonViewModel();
            this.Loaded += MainWindow_Loaded;
            // These five overlays are built before Loaded. adornerLayer is still null at this
            // point, so they cannot be shown until Loaded has run.
            adornerDubbingAnchor = new OverlayAdorner(root, new DubbingAnchor());
            adornerBackgroundMusic = new OverlayAdorner(root, new BackgroundMusic());            
            // Loaded replaces this overlay with one that wraps the copywriting field, so the
            // instance built here is only used if a Show call comes in before Loaded.
            adornerCopywriting = new OverlayAdorner(root, new synonia.UserComponent.Copywriting());

            adornerSampleTemplate = new OverlayAdorner(root, new SampleTemplate());
            //视频权益
            adornerRights = new OverlayAdorner(root, new RightsPopup());
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            
            workSpace = new WorkSpace();
            // Restores the editor text saved by Ctrl+S or by the close button.
            workSpace.text.Text = UserInfo.GetSettingString("text");
            dialogueDubbing = new DialogueDubbing();
            sampleTemplate = new SampleTemplate();
            works = new Works();
            userInfoView= new UserInfoView();
            cutAudio= new CutAudio();
            vipView= new VipView();
            loginView= new LoginView();
            payRQCodePopup=new PayRQCodePopup();
            polyphonicWord_All=new PolyphonicWord_All();
            copywriting=new Copywriting();
            // GetAdornerLayer returns null when root has no adorner decorator above it. In that
            // case every later Add and Remove here would throw.
            adornerLayer = AdornerLayer.GetAdornerLayer(root);
            adornerPayRQCode=new OverlayAdorner(root, payRQCodePopup);
            adornerLogin = new OverlayAdorner(root, loginView);
            adornerVip = new OverlayAdorner(root, vipView);
            adornerLoadingLogin = new OverlayAdorner(root, new UserComponent.LoadingLogin());
            adornerLoadingSynth = new OverlayAdorner(root, new UserComponent.LoadingSynth());
            adornerLoadingMP4 = new OverlayAdorner(root, new UserComponent.LoadingMP4());
            adornerLoadingUpload = new OverlayAdorner(root, new UserComponent.LoadingUpload());
            adornerLoadingSave= new OverlayAdorner(root, new UserComponent.LoadingSave());
            adornerSynth = new OverlayAdorner(root, new Synth());
            adornerUserInfo = new OverlayAdorner(root, userInfoView);
            adornerUpdateMandatory = new OverlayAdorner(root, new Update_Mandatory());
            adornerLoading = new OverlayAdorner(root, new UserComponent.ToolsComponent.Loading());
            //反馈悬浮弹窗
            adornerReport = new OverlayAdorner(root, new ReportPopup());
            adornerSet = new OverlayAdorner(root, new SetView());
            adornerPolyphonicWord_All = new OverlayAdorner(root, polyphonicWord_All);
            adornerCopywriting = new OverlayAdorner(root, copywriting);
            // The order matters. workSpace must exist before checkedMenu_1 navigates to it and
            // before ChangeLoginStatus changes its text limit.
            checkedMenu_1();
            ChangeLoginStatus();
            // Not awaited, so Loaded returns while the file cleanup and server request are still
            // in progress. Because the method is async void, an exception thrown there goes to the
            // dispatcher instead of back to this handler.
            GetControl();
        }

        /// <summary>
        /// Runs once, from Loaded. It deletes a leftover synonia.old file and then reads the
        /// gray-control settings from the server.
        /// </summary>
        async void GetControl()
        {
            // The path is built from the process working directory, so the file is only found when
            // the program starts from its own folder.
            var oldProgramPath = Path.Combine(Directory.GetCurrentDirectory(), "synonia.old");

            if (File.Exists(oldProgramPath))
            {
                try
                {
                    File.Delete(oldProgramPath);
                }
                catch (Exception)
                {
                    // A failed delete is only logged, so startup goes on. The file is tried again
                    // on the next start.
                    synonia.Utils.Log.log("删除" + oldProgramPath + "失败!");
                }
            }

            // The indexers below throw if a key is missing from the reply, including "status".
            // Only "0" counts as success.
            JObject controlResult = await RequestApi.GrayControl(null);
            if (controlResult["status"].ToString().Equals("0"))
            {
                //朗读者引导版本
                string AnchorDetailVersion = controlResult["AnchorDetailVersion"].ToString();
                UserInfo.UpdateSettingString("LineAnchorDetailVersion", AnchorDetailVersion);
            }

            if (controlResult["status"].ToString().Equals("0"))
            {
                //强制更新版本判断
                string newversioncode = controlResult["newversioncode"].ToString();
                // The value is expected in the form version|content. Without a '|', index 1 throws
                // IndexOutOfRangeException and the remaining steps are skipped.
                string newVersion = newversioncode.Split('|')[0];
                string versionContent = newversioncode.Split('|')[1];

                // Versions are compared part by part, so a server "1.2.4" or "2.0" is newer than
                // "1.2.3" and shows the mandatory update overlay. Version throws unless the text is
                // two to four dot-separated numbers.
                Version newVersionCode = new Version(newVersion);
                Version oldVersionCode = new Version(APP.CurrentVersion);
                if (oldVersionCode < newVersionCode)
                {
                    ShowUpdate_Mandatory();
                }
                // The raw value is saved whether or not it is newer than the running version.
                UserInfo.UpdateSettingString("newversioncode", newversioncode);
            }

        }
        /*
         * 单击事件
         */
        private void checkedMenu(object sender, RoutedEventArgs e)
        {
            // Every menu click first stops both audio players, returns the works page to its list
            // and stops cut-audio playback, so nothing keeps playing once the page changes.
            NAudioPlayerUtil.Instance.Dispose();
            NAudioBgmPlayerUtil.Instance.Dispose();
            works.GoBack(null, null);
            cutAudio.StopPlaying(null, null);

            // The menu number comes from the image path in the sender's DataContext. The text is
            // cut at ".png" and its last two characters are taken. For example, "menu-1.png"
            // becomes "menu-1", then "-1", then "1", while "menu17.png" becomes "17". A single
            // digit therefore needs a '-' before it. A string shorter than two characters makes
            // Substring throw, and a non-string DataContext makes the call throw on null.
            string str = ((sender as FrameworkElement).DataContext as string).Replace(".png", "|").Split('|')[0];
            string strMenuNo = str.Substring(str.Length - 2, 2);
            if("-"== strMenuNo.Substring(0, 1))
            {
                strMenuNo = strMenuNo.Substring(1, 1);
            }
            // MenuNo is updated even when no case below matches. In that case the frame keeps its
            // current page.
            MenuNo = strMenuNo;
            switch (strMenuNo)
            {
                case "1":
                    // Workspace, dialogue dubbing, cut audio and works reuse one instance each, so
                    // their state survives navigation. The other tool pages are created new on
                    // every click.
                    frame.NavigationService.Navigate(workSpace);
                    break;
                case "2":
                    frame.NavigationService.Navigate(dialogueDubbing);
                    break;
                
                case "4":
                    frame.NavigationService.Navigate(cutAudio);
                    break;
                case "5":
                    frame.NavigationService.Navigate(new Splicing());
                    break;
                case "6":
                    frame.NavigationService.Navigate(new UserComponent.ToolsComponent.Extract());
                    break;
                case "7":
                    frame.NavigationService.Navigate(new Volume());
                    break;
                case "9":
                    frame.NavigationService.Navigate(new Format());
                    break;
                case "10":
                    frame.NavigationService.Navigate(new AddBgm());
                    break;
                case "11":
                    frame.NavigationService.Navigate(new ExtractAudio());
                    break;
                case "12":
                    frame.NavigationService.Navigate(new Shorten());
                    break;
                case "13":
                    Copywriting copywritingPage = new Copywriting();
                    // The copywriting page opened from the menu hides its top bar, which the
                    // overlay copy keeps.
                    copywritingPage.copywritingTop.Visibility = Visibility.Hidden;
                    frame.NavigationService.Navigate(copywritingPage);
                    break;
                case "14":
                    frame.NavigationService.Navigate(new UserComponent.ToolsComponent.Md5());
                    break;
                case "15":
                    frame.NavigationService.Navigate(new UserComponent.ToolsComponent.Watermarkc());
                    break;
                case "17"://=============作品点击
                    frame.NavigationService.Navigate(works);
                    works.SelectWorks();
                    break;
                    
                
            }
        }
        /// <summary>
        /// Selects menu 1 in code without going through checkedMenu. MenuNo and the audio players
        /// are left as they are.
        /// </summary>
        public void checkedMenu_1()
        {
            Menu1.IsChecked = true;
            frame.NavigationService.Navigate(workSpace);
        }
        //作品
        public void checkedMenu_17()
        {
            Menu17.IsChecked = true;
            frame.NavigationService.Navigate(works);
            works.SelectWorks();
            // Forces the works list view instead of the edit view, unlike the menu click, which
            // only lists the works.
            works.showEditWorks.Visibility = Visibility.Hidden;
            works.showWorks.Visibility = Visibility.Visible;
        }

        //显示登陆界面
        public void ShowLoginPopup(object sender, RoutedEventArgs e)
        {
            //检查窗体，如果已经存在就删除
            if (null != adornerLogin)
            {
                // Removes the overlay before adding it again, so repeated calls leave only one
                // login overlay in the layer.
                adornerLayer.Remove(adornerLogin);
            }

            adornerLayer.Add(adornerLogin);
        }

        /** 关号二维码识别功能关闭定时器
         * 
         * 
         *  **/
        public void CloseLogin()
        {
            adornerLayer.Remove(adornerLogin);
            // Stops the login view's timer along with hiding the overlay, so the login view stops
            // working once it is out of sight.
            loginView.Timer_Stop();
        }

        //显示vip开通界面
        public async void ShowVipPopup(object sender, MouseButtonEventArgs e)
        {
            //检查窗体，如果已经存在就删除
            if (null != adornerLogin)
            {
                // adornerLogin is assigned in Loaded, so after startup this check always passes.
                // The login overlay is closed before the VIP panel opens.
                CloseLogin();
            }

            // Removing before adding keeps a single VIP overlay even if the panel is already open.
            adornerLayer.Remove(adornerVip);
            adornerLayer.Add(adornerVip);
            try
            {
                // An ad-tracking failure is swallowed so that it cannot stop the VIP panel from
                // showing.
                Advertisement.AdClickVip();
            }
            catch (Exception)
            {

            }

        }
        //替换登录界面
        public async void ShowVipPopup_Svip()
        {
            if (null != adornerLogin)
            {
                CloseLogin();
            }

            adornerLayer.Remove(adornerVip);
            adornerLayer.Add(adornerVip);
            // Opens the same VIP overlay and then switches the view to its SVIP section.
            vipView.ShowSvip(null,null);
        }
        //bettery开通
        public async void ShowVipPopup_CharacterPack()
        {
            if (null != adornerLogin)
            {
                CloseLogin();
            }

            adornerLayer.Remove(adornerVip);
            adornerLayer.Add(adornerVip);
            // Opens the same VIP overlay and then switches the view to its character-pack section.
            vipView.ShowCharacterPack(null, null);
        }
        //关闭vip开通界面（点击X）
        public void CloseVip()
        {
            adornerLayer.Remove(adornerVip);
        }


        //客户端点击多个页面按钮，是否登陆状态还是未登录状态
        public void ChangeLoginStatus()
        {
            // An empty or null stored user id counts as logged out. LoginOut relies on this by
            // writing "".
            string isLogin = UserInfo.GetSettingString("userid");
            if (isLogin != null && isLogin != "")
            {
                // Content and Tag swap between "Collapsed" and "Visible" on each state change, so
                // the two states are mirror images of each other.
                loginBtnShow.Content = "Collapsed";
                loginBtnShow.Tag = "Visible";
                userName.Content = UserInfo.GetSettingString("userid");
                string isInsVip= UserInfo.GetSettingString("isinsvip");
                // Only the stored value "1" raises the workspace text limit. Any other value, and
                // the logged-out branch, pass "0".
                if ("1" == isInsVip)
                {
                    workSpace.ChangeTextMaxLength("1");
                }
                else
                {
                    workSpace.ChangeTextMaxLength("0");
                }
                copywriting.ChangeStatus();
                if (MenuNo == "13") {
                    // A new page is built so that the open copywriting tab reflects the new login
                    // state. As with the menu path, its top bar is hidden.
                    Copywriting copywritingPage = new Copywriting();
                    copywritingPage.copywritingTop.Visibility = Visibility.Hidden;
                    frame.NavigationService.Navigate(copywritingPage);
                }
            }
            else
            {
                loginBtnShow.Content = "Visible";
                loginBtnShow.Tag = "Collapsed";
                workSpace.ChangeTextMaxLength("0");
            }

        }


        //loading
        public void ShowLoadingLogin()
        {

            // The loading overlays below add without removing first, unlike the login, VIP and
            // update overlays. Each Show must be matched by its Close.
            adornerLayer.Add(adornerLoadingLogin);
        }
        public void CloseLoadingLogin()
        {
            adornerLayer.Remove(adornerLoadingLogin);
        }
        public void ShowLoadingSynth()
        {

            adornerLayer.Add(adornerLoadingSynth);
        }
        public void CloseLoadingSynth()
        {
            adornerLayer.Remove(adornerLoadingSynth);
        }
        public void ShowLoadingMP4()
        {

            adornerLayer.Add(adornerLoadingMP4);
        }
        public void CloseLoadingMP4()
        {
            adornerLayer.Remove(adornerLoadingMP4);
        }
        public void ShowLoadingUpload()
        {

            adornerLayer.Add(adornerLoadingUpload);
        }
        public void CloseLoadingUpload()
        {
            adornerLayer.Remove(adornerLoadingUpload);
        }
        public void ShowLoadingSave()
        {

            adornerLayer.Add(adornerLoadingSave);
        }
        public void CloseLoadingSave()
        {
            adornerLayer.Remove(adornerLoadingSave);
        }
        //显示loading
        public void ShowLoading()
        {
            adornerLayer.Add(adornerLoading);
        }
        //关闭loading
        public void CloseLoading()
        {
            adornerLayer.Remove(adornerLoading);
        }

        //=========提示合成语音
        public void ShowSynth()
        {
            adornerLayer.Add(adornerSynth);
        }
        //关闭提示合成语音
        public void CloseSynth()
        {
            adornerLayer.Remove(adornerSynth);
        }

        //显示用户信息界面
        public void ShowUserInfo(String menu = "")
        {
         
            // The overlay is added before the tab is chosen. Only "1" also refreshes the user
            // data, and any value other than "1", "2" or "4" shows the view on its current tab.
            adornerLayer.Add(adornerUserInfo);
            if ("1" == menu)
            {
                userInfoView.RadioButton1_Checked(null, null);
                userInfoView.FlushUserInfo();
            }
            if ("2" == menu)
            {
                userInfoView.RadioButton2_Checked(null, null);
            }
            if ("4" == menu) {
                userInfoView.RadioButton4_Checked(null, null);
            }
        }
        //关闭用户信息界面（点击X）
        public void CloseUserInfo()
        {
            adornerLayer.Remove(adornerUserInfo);
        }

        //显示弹窗强制用户更新操作
        public void ShowUpdate_Mandatory()
        {
            // Removing first keeps a single copy when the settings screen's check shows it again.
            adornerLayer.Remove(adornerUpdateMandatory);
            adornerLayer.Add(adornerUpdateMandatory);
        }
        //关闭弹窗强制用户更新操作
        public void CloseUpdate_Mandatory()
        {
            adornerLayer.Remove(adornerUpdateMandatory);
        }

        //关闭软件
        public void CloseWindow()
        {            
            // Closes without saving the editor text, unlike the close button handler.
            Close() ;
        }
        //启动软件
        public void ShowWindow()
        {
            Show();
        }


        //显示朗读者变调设置
        public void ShowDubbingAnchor()
        {

            adornerLayer.Add(adornerDubbingAnchor);
        }
        //关闭朗读者变调设置（点击X）
        public void CloseDubbingAnchor()
        {
            adornerLayer.Remove(adornerDubbingAnchor);
        }

        //显示背景音乐
        public void ShowBackgroundMusic()
        {
            adornerLayer.Add(adornerBackgroundMusic);
        }
        //关闭背景音乐（点击X）
        public void CloseBackgroundMusic()
        {
            adornerLayer.Remove(adornerBackgroundMusic);
        }
        public void ShowCopywriting()
        {
            adornerLayer.Add(adornerCopywriting);
        }
        public void CloseCopywriting()
        {
            adornerLayer.Remove(adornerCopywriting);
        }
        //显示模板风格
        public void ShowSampleTemplate()
        {
            adornerLayer.Add(adornerSampleTemplate);
        }
        //关闭模板风格（点击X）
        public void CloseSampleTemplate()
        {
            adornerLayer.Remove(adornerSampleTemplate);
        }

        //显示视频权益
        public void ShowRightsPopup()
        {
            adornerLayer.Add(adornerRights);
        }
        //关闭视频权益（点击X）
        public void CloseRightsPopup()
        {
            adornerLayer.Remove(adornerRights);
        }
        //显示反馈界面
        public void ShowReportPopup()
        {
            adornerLayer.Add(adornerReport);
        }
        //关闭反馈界面（点击X）
        public void CloseReportPopup()
        {
            adornerLayer.Remove(adornerReport);
        }

        //显示支付二维码loading界面
        public void ShowPayRQCodeLoadingPopup(string payWay,string status)
        {
            // payWay "0" selects the first prompt and any other value selects the second. The QR
            // image is hidden behind the loading indicator until ShowPayRQCodePopup supplies it.
            adornerLayer.Add(adornerPayRQCode);
            if (payWay == "0")
            {
                payRQCodePopup.dscText.Text = "请使用微信扫一扫支付";
            }
            else {
                payRQCodePopup.dscText.Text = "请使用支付宝扫一扫支付";
            }
            payRQCodePopup.erImage.Visibility = Visibility.Hidden;
            payRQCodePopup.qrLoading.Visibility = Visibility.Visible;
            
                
        }
        //展示支付二维码界面
        public void ShowPayRQCodePopup(ImageSource rqCode)
        {
            // Does not add the overlay itself, so ShowPayRQCodeLoadingPopup must be called first
            // or the image is filled in on a hidden panel.
            payRQCodePopup.erImage.Source = rqCode;
            payRQCodePopup.erImage.Visibility = Visibility.Visible;
            payRQCodePopup.qrLoading.Visibility = Visibility.Hidden;
            

        }
        //关闭支付二维码界面（点击X）
        public void ClosePayRQCodePopup()
        {
            adornerLayer.Remove(adornerPayRQCode);
        }
        public void vip_OrderFinish() {
            vipView.OrderFinish();
        }

        //显示设置界面
        public void ShowSetPopup()
        {
            adornerLayer.Add(adornerSet);
        }
        //关闭设置界面（点击X）
        public void CloseSetPopup()
        {
            adornerLayer.Remove(adornerSet);
        }

        public void ChangeColor()
        {
            // Reruns the workspace text-changed handler with null arguments to redo its processing
            // of the current text.
            workSpace.Text_TextChanged(null, null);
        }
        //多音字判断
        //显示界面
        private void ShowPolyphonicCharacterView(object sender, RoutedEventArgs e)
        {
            // Copies the current editor text into the overlay and switches to the workspace page
            // behind it, so ReplaceAllPolyphonicWord can write the result back there.
            adornerLayer.Add(adornerPolyphonicWord_All);
            polyphonicWord_All.SetText(workSpace.text.Text);
            checkedMenu_1();
        }
        //关闭界面（点击X）
        public void ClosePolyphonicCharacterView(object sender, RoutedEventArgs e)
        {
            adornerLayer.Remove(adornerPolyphonicWord_All);
        }
        //替换文本框内容
        public void ReplaceAllPolyphonicWord(string t)
        {
            workSpace.text.Text = t;
            // Setting Text in code is followed by an explicit call to the handler with null
            // arguments, so the workspace processes the new text right away.
            workSpace.Text_TextChanged(null, null);
        }

        private void ShowSetPopup1(object sender, RoutedEventArgs e)
        {
            ShowSetPopup();
        }

        private void ShowUserInfo1(object sender, RoutedEventArgs e)
        {
            ShowUserInfo("1");
        }

        private void ShowUserInfo2(object sender, RoutedEventArgs e)
        {
            ShowUserInfo("2");
        }
        private void ShowUserInfo3(object sender, RoutedEventArgs e)
        {
            // This handler opens tab "4", not "3".
            ShowUserInfo("4");
        }
        public void LoginOut(object sender, RoutedEventArgs e)
        {
            // All fourteen account keys are blanked, not deleted. The empty user id is what makes
            // ChangeLoginStatus below switch to the logged-out state.
            UserInfo.UpdateSettingString("userid", "");
            UserInfo.UpdateSettingString("vipendtime", "");
            UserInfo.UpdateSettingString("vipStatus", "");
            UserInfo.UpdateSettingString("svipendtime", "");
            UserInfo.UpdateSettingString("isinsvip", "");
            UserInfo.UpdateSettingString("upsvipmonths", "");
            UserInfo.UpdateSettingString("viptextnum", "");
            UserInfo.UpdateSettingString("freetextnum", "");
            UserInfo.UpdateSettingString("viptextsize", "");
            UserInfo.UpdateSettingString("freetextsize", "");
            UserInfo.UpdateSettingString("userImage", "");
            UserInfo.UpdateSettingString("userName", "");
            UserInfo.UpdateSettingString("localUserImage", "");
            UserInfo.UpdateSettingString("telephone", "");
            // Clears the stored WeChat QR code in the login view, so the next login shows a new
            // code.
            loginView.Clear_wxLoginQrcode();
            ChangeLoginStatus();
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
              
            // The equality test means only Ctrl+S saves. Ctrl+Shift+S and other combinations do
            // nothing here.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == System.Windows.Input.Key.S)
            {
                UserInfo.UpdateSettingString("text", workSpace.text.Text);
            }
            
        }

        //最大化
        private void Window_Max(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
        }
        //最小化
        private void Window_Min(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }
        //恢复
        private void Window_Revert(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Normal;
        }
        //关闭
        private void Window_Close(object sender, RoutedEventArgs e)
        {
            // The text is saved before Close, so it is restored on the next start.
            UserInfo.UpdateSettingString("text", workSpace.text.Text);
            Close();
        }
        //窗体状态事件
        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Shows the restore button only while maximized, and the maximize button in every
            // other state, including minimized.
            if (WindowState == WindowState.Maximized)
            {
                windowMax.Visibility = Visibility.Hidden;
                windowRevert.Visibility = Visibility.Visible;
            }
            else
            {
                windowMax.Visibility = Visibility.Visible;
                windowRevert.Visibility = Visibility.Hidden;
            }
        }
    }

}
