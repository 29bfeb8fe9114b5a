/*
 * Lets a member obtain transcript text in three ways: from a short-video link, from a local
 * audio/video file, or by reading a local text document. The link and media paths each turn their
 * input into a reachable URL (a parse API for links, an upload for files), pass it to getTaskId to
 * start a speech-recognition task, and then let DescribeTaskStatus poll for the result on a UI
 * timer. Only a successful recognition advances a per-user daily counter, stored as
 * "date|count|userid" in settings and capped at 20, which the Loaded, ChangeStatus and tab
 * handlers read to show the remaining quota. Each path drives its own busy and result widgets
 * through a type code, "1" link, "2" media, "3" text.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using synonia.Api;
using synonia.Common;
using synonia.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using TencentCloud.Asr.V20190614;
using TencentCloud.Asr.V20190614.Models;
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using System.Net.Http;
using System.Net.Http.Headers;

namespace synonia.UserComponent
{
    /// <summary>
    /// Copywriting.xaml 的交互逻辑
    /// </summary>
    public partial class Copywriting : UserControl
    {
        /// <summary>
        /// Resolved once, when the control is constructed, from the windows open at that moment, so
        /// a MainWindow must already exist; the login, VIP and close actions below all go through
        /// it.
        /// </summary>
        private MainWindow _mainWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window is MainWindow) as MainWindow;

        public Copywriting()
        {
            InitializeComponent();
            // 窗口加载完毕后执行的方法
            Loaded += Copywriting_Loaded;
        }

        private void Copywriting_Loaded(object sender, RoutedEventArgs e)
        {
            // Picks one of four quota labels: logged out shows only PaintNumText4, a member
            // (either VIP flag "1") shows PaintNumText and PaintNumText2, and anyone else shows
            // only PaintNumText3.
            string uid = UserInfo.GetSettingString("userid");
            if (uid == "" || uid == null)
            {
                PaintNumText.Visibility = Visibility.Collapsed;
                PaintNumText2.Visibility = Visibility.Collapsed;
                PaintNumText3.Visibility = Visibility.Collapsed;
                PaintNumText4.Visibility = Visibility.Visible;
            }
            else
            {
                if (UserInfo.GetSettingString("vipStatus") == "1" || UserInfo.GetSettingString("isinsvip") == "1")
                {
                    PaintNumText.Visibility = Visibility.Visible;
                    PaintNumText2.Visibility = Visibility.Visible;
                    PaintNumText3.Visibility = Visibility.Collapsed;
                    PaintNumText4.Visibility = Visibility.Collapsed;
                    //显示今日剩余提取次数；
                    string nowTime = DateTime.Now.ToString("d");//获取当前时间
                    // With no stored record, the label keeps its XAML text, because the record is
                    // only written after the first successful recognition.
                    string extractCount = UserInfo.GetSettingString("extractCount");//获取已提取次数
                    if (extractCount == null || extractCount == "")
                    {
                        return;
                    }
                    string[] extractArr = extractCount.Split('|');// 2023/8/24 0:00:00|1
                    // The stored count is shown only if it belongs to today and to the current
                    // user. For a stored "D|7|u42", today D and user u42, the text becomes 20 - 7
                    // = 13 remaining; a record from another day or another user leaves the label
                    // unchanged.
                    if (extractArr[0] == nowTime && extractArr[2] == UserInfo.GetSettingString("userid"))
                    {
                        PaintNumText.Text = "今天剩余提取次数：" + (20 - Convert.ToInt32(extractArr[1])) + "次";
                    }
                }
                else
                {
                    PaintNumText.Visibility = Visibility.Collapsed;
                    PaintNumText2.Visibility = Visibility.Collapsed;
                    PaintNumText3.Visibility = Visibility.Visible;
                    PaintNumText4.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Link path: check login and membership, check the daily quota, ask the parse API for a
        /// media URL, start a recognition task, then hand the task to the poller. The spinner stays
        /// on until the poller or one of the failure branches here turns it off.
        /// </summary>
        private async void ImportCopywritingForLink(object sender, RoutedEventArgs e)
        {
            if (CheckLoginAndVip() == false)
            {
                return;
            }
            if (this.importCopywritingOfLink_import.Text.Length == 0)
            {
                MessageBox.Show("输入为空");
                return;
            }
            string nowTime = DateTime.Now.ToString("d");//获取当前时间
            string extractCount = UserInfo.GetSettingString("extractCount");//获取已提取次数
            if (extractCount != null && extractCount != "")
            {
                string[] extractArr = extractCount.Split('|');// 2023/8/24 0:00:00|1

                // Blocks the request when today's record for this user already holds 20 or more.
                // The quota is checked here but only incremented in DescribeTaskStatus, so a
                // failed recognition costs nothing.
                if (extractArr[0] == nowTime && Convert.ToInt32(extractArr[1]) >= 20 && extractArr[2] == UserInfo.GetSettingString("userid"))
                {
                    MessageBox.Show("今日次数已用完！");
                    return;
                }
            }

            //请求流程 开启旋转菊花 关闭文案内容输入框 获取视频地址
            ChangeLoadingStatus_Copywriting("1", "1");
            // The parse API must return code "200" and a data.url field; a missing code or any
            // other code ends the request with a message and turns off the spinner.
            JObject jo = await RequestApi.VideoParse(new JObject()
            {
                { "url",this.importCopywritingOfLink_import.Text }
            });
            string documentUrl = "";
            if (jo.Property("code") != null)
            {
                if (jo["code"].ToString() == "200")
                {
                    documentUrl = jo["data"]["url"].ToString();
                }
                else
                {
                    MessageBox.Show("解析失败");
                    ChangeLoadingStatus_Copywriting("1", "0");
                    return;
                }
            }
            else
            {
                MessageBox.Show("解析失败");
                ChangeLoadingStatus_Copywriting("1", "0");
                return;
            }
            //根据视频地址获取文案
            string taskId = "";
            try
            {
                // getTaskId blocks on a network call, so it runs on the thread pool. If it throws,
                // taskId stays empty and the else branch below turns the spinner off after the
                // message.
                taskId = await Task.Run(() => getTaskId(documentUrl));
            }
            catch (Exception)
            {
                MessageBox.Show("解析失败");
            }
            if (taskId != null && taskId != "")
            {
                // Not awaited: DescribeTaskStatus only starts a timer and returns, and the timer
                // later clears the spinner and fills importCopywritingOfLink_text.
                DescribeTaskStatus(taskId, "1");
            }
            else
            {
                ChangeLoadingStatus_Copywriting("1", "0");
            }
        }
        private void UseCopywritingForLink(object sender, RoutedEventArgs e)
        {
            return;
        }
        /// <summary>
        /// Media path: same login, membership and quota checks as the link path, then size and
        /// duration limits, an upload to get a public URL, and recognition on that URL.
        /// </summary>
        private async void ChooseImportCopywritingOfMedia(object sender, MouseButtonEventArgs e)
        {
            if (CheckLoginAndVip() == false)
            {
                return;
            }
            string nowTime = DateTime.Now.ToString("d");//获取当前时间
            string extractCount = UserInfo.GetSettingString("extractCount");//获取已提取次数
            if (extractCount != null && extractCount != "")
            {
                string[] extractArr = extractCount.Split('|');// 2023/8/24 0:00:00|1

                if (extractArr[0] == nowTime && Convert.ToInt32(extractArr[1]) >= 20 && extractArr[2] == UserInfo.GetSettingString("userid"))
                {
                    MessageBox.Show("今日次数已用完！", "");
                    return;
                }
            }
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = "配音神器-选择音视频文件"
            };
            dialog.RestoreDirectory = true;
            dialog.Multiselect = true;
            // Although Multiselect is on, only dialog.FileName, the first selection, is used
            // below.
            dialog.Filter = "音视频文件|*.mp3;*.mp4;*.wav;*.aac;*.ops";
            if (dialog.ShowDialog().GetValueOrDefault())
            {
                //请求流程
                ChangeLoadingStatus_Copywriting("2", "1");
                string path = dialog.FileName;
                int videoSize = MediaInfo.GetMediaSize(path);
                int videoTime = MediaInfo.GetVideoTime(path);
                // The limit 100 matches the 100M in the message, as measured by
                // MediaInfo.GetMediaSize.
                if (videoSize > 100)
                {
                    ChangeLoadingStatus_Copywriting("2", "0");
                    MessageBox.Show("请选择大小不超过100M的音视频文件！", "");
                    return;
                }
                // 900 equals the 15-minute limit in the message when GetVideoTime reports seconds.
                if (videoTime > 900)
                {
                    ChangeLoadingStatus_Copywriting("2", "0");
                    MessageBox.Show("请选择时长不超过15分钟的音视频文件！", "");
                    return;
                }
                DateTime nowDate = DateTime.Now;
                // Builds the upload key from the local year/month/day, without zero padding,
                // followed by APP.UserId and the seconds since 1970 in UTC (including any
                // fraction), giving "web2/music/Y/M/D/<UserId><seconds>.mp3". The ".mp3" suffix is
                // fixed whatever the source format is.
                string fileName = "web2/music/" + nowDate.Year + "/" + nowDate.Month + "/" + nowDate.Day + "/" + APP.UserId + ((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString() + ".mp3";
                try
                {
                    // Upload, task creation and the poller start all share one try block, so a
                    // failure in any of them, including a task id that cannot be parsed as a
                    // number, shows one message and turns the media spinner off.
                    Uri uri = await Task.Run(() => AliyunOssUtil.upload(fileName, path));
                    string taskId = await Task.Run(() => getTaskId(uri.ToString()));
                    DescribeTaskStatus(taskId, "2");
                }
                catch (Exception)
                {
                    MessageBox.Show("解析失败", "");
                    ChangeLoadingStatus_Copywriting("2", "0");
                }
            }
        }

        private void UseCopywritingForMedia(object sender, RoutedEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Text path: reads the chosen document straight into the text box. It runs no recognition,
        /// so it neither checks nor advances the daily quota, though it still requires login and
        /// membership.
        /// </summary>
        private async void ChooseImportCopywritingOfText(object sender, MouseButtonEventArgs e)
        {
            if (CheckLoginAndVip() == false)
            {
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = "配音神器-选择文本文件"
            };
            dialog.RestoreDirectory = true;
            dialog.Multiselect = true;
            dialog.Filter = "文本文件|*.txt;*.doc;*.docx;*.ass;*.srt";
            if (dialog.ShowDialog().GetValueOrDefault())
            {
                ChangeLoadingStatus_Copywriting("3", "1");
                string path = dialog.FileName;
                // Takes what follows the last dot of the file name. The comparison below is
                // case-sensitive, so a name ending in ".DOCX" falls through to the plain UTF-8
                // read.
                string pathType = path.Substring(path.LastIndexOf("\\") + 1).Split('.').Last();
                string dataContent = "";
                try
                {
                    if (pathType == "docx" || pathType == "doc")
                    {
                        // ReadDocxUtil output is stripped of "<br>" and "&nbsp" (without a
                        // semicolon) before it is shown.
                        dataContent = ReadDocxUtil.ReadFileContentDoc(path).Replace("<br>", "").Replace("&nbsp", "");
                    }
                    else
                    {
                        // .txt, .ass and .srt files are read whole as UTF-8; subtitle timing lines
                        // are kept as they are.
                        using (var reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8))
                        {
                            dataContent = reader.ReadToEnd();
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("解析失败", "");
                    ChangeLoadingStatus_Copywriting("3", "0");
                    return;
                }

                // Success turns the spinner off and reveals the text result panel, the same two
                // steps the poller performs for the other paths.
                ChangeLoadingStatus_Copywriting("3", "0");
                ChangeResultShowStatus_Copywriting("3", "1");
                this.importCopywritingOfText_text.Text = dataContent;
            }
        }
        private void UseCopywritingForText(object sender, RoutedEventArgs e)
        {
            return;
        }

        /// <summary>
        /// type picks the section ("1" link, "2" media, "3" text) and status "1" disables that
        /// section's button and shows its spinner, while "0" reverses both. Any other code leaves
        /// the controls unchanged, so callers must pass exactly these strings.
        /// </summary>
        private void ChangeLoadingStatus_Copywriting(string type, string status)
        {
            if (type == "1")
            {
                if (status == "1")
                {
                    this.importCopywritingOfLink.IsEnabled = false;
                    this.importCopywritingOfLink_loading.Visibility = Visibility.Visible;
                }
                if (status == "0")
                {
                    this.importCopywritingOfLink.IsEnabled = true;
                    this.importCopywritingOfLink_loading.Visibility = Visibility.Collapsed;
                }
            }

            if (type == "2")
            {
                if (status == "1")
                {
                    this.importCopywritingOfMedia.IsEnabled = false;
                    this.importCopywritingOfMedia_loading.Visibility = Visibility.Visible;
                }
                if (status == "0")
                {
                    this.importCopywritingOfMedia.IsEnabled = true;
                    this.importCopywritingOfMedia_loading.Visibility = Visibility.Collapsed;
                }
            }

            if (type == "3")
            {
                if (status == "1")
                {
                    this.importCopywritingOfText.IsEnabled = false;
                    this.importCopywritingOfText_loading.Visibility = Visibility.Visible;
                }
                if (status == "0")
                {
                    this.importCopywritingOfText.IsEnabled = true;
                    this.importCopywritingOfText_loading.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Same type codes as ChangeLoadingStatus_Copywriting; status "1" shows that section's
        /// result panel and "0" hides it, and any other value does nothing.
        /// </summary>
        private void ChangeResultShowStatus_Copywriting(string type, string status)
        {
            if (type == "1")
            {
                if (status == "1")
                {
                    this.importCopywritingOfLink_result.Visibility = Visibility.Visible;
                }
                if (status == "0")
                {
                    this.importCopywritingOfLink_result.Visibility = Visibility.Collapsed;
                }
            }

            if (type == "2")
            {
                if (status == "1")
                {
                    this.importCopywritingOfMedia_result.Visibility = Visibility.Visible;
                }
                if (status == "0")
                {
                    this.importCopywritingOfMedia_result.Visibility = Visibility.Collapsed;
                }
            }

            if (type == "3")
            {
                if (status == "1")
                {
                    this.importCopywritingOfText_result.Visibility = Visibility.Visible;
                }
                if (status == "0")
                {
                    this.importCopywritingOfText_result.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Starts a recognition task for a media URL and returns its task id as text. Empty or null
        /// input returns "" without a network call, which callers treat as failure. The call is
        /// synchronous and its exceptions propagate, so callers run it inside Task.Run and catch
        /// errors.
        /// </summary>
        public string getTaskId(string url)
        {
            if (url == "" || url == null)
            {
                return "";
            }
            // 实例化一个认证对象，入参需要传入腾讯云账户 SecretId 和 SecretKey
            Credential cred = new Credential
            {
                SecretId = APP.TxRecordID,
                SecretKey = APP.TxRecordKey
            };

            /* 实例化一个client选项，可选的，没有特殊需求可以跳过 */
            ClientProfile clientProfile = new ClientProfile();
            /* SDK默认用TC3-HMAC-SHA256进行签名，非必要请不要修改这个字段 */
            HttpProfile httpProfile = new HttpProfile();
            // The region argument passed to AsrClient below is empty, so only this endpoint
            // selects the service host.
            httpProfile.Endpoint = "asr.tencentcloudapi.com";
            clientProfile.HttpProfile = httpProfile;
            /* 实例化要请求产品的client对象,clientProfile是可选的 */
            AsrClient client = new AsrClient(cred, "", clientProfile);
            // Requests the 16k Chinese engine on one channel with speaker separation off;
            // SourceType 0 means the audio is fetched from Url rather than sent inline.
            CreateRecTaskRequest req = new CreateRecTaskRequest
            {
                EngineModelType = "16k_zh",
                ChannelNum = 1,
                SpeakerDiarization = 0,
                SpeakerNumber = 0,
                ResTextFormat = 0,
                SourceType = 0,
                Url = url
            };
            CreateRecTaskResponse resp = client.CreateRecTaskSync(req);
            string result = AbstractModel.ToJsonString(resp);
            // 由于AbstractModel.ToJsonString(resp) 返回 string类型
            // 所以将其反序列化将其转为JsonObject类型
            JObject jObject = (JObject)JsonConvert.DeserializeObject(result);
            // The id is read from Data.TaskId of the serialized response; DescribeTaskStatus later
            // converts it back to a number.
            return jObject["Data"]["TaskId"].ToString();
        }

        /// <summary>
        /// Polls the task once a second on a DispatcherTimer, so every tick and every UI update
        /// runs on the UI thread. Status "2" means finished, "3" means failed, and any other status
        /// schedules another tick. Success also updates the stored daily counter and the
        /// remaining-count label. The method returns as soon as the timer starts.
        /// </summary>
        public void DescribeTaskStatus(string taskId, string type)
        {
            Credential cred = new Credential
            {
                SecretId = APP.TxRecordID,
                SecretKey = APP.TxRecordKey
            };

            /* 实例化一个client选项，可选的，没有特殊需求可以跳过 */
            ClientProfile clientProfile = new ClientProfile();
            /* SDK默认用TC3-HMAC-SHA256进行签名，非必要请不要修改这个字段 */
            HttpProfile httpProfile = new HttpProfile();
            httpProfile.Endpoint = "asr.tencentcloudapi.com";
            clientProfile.HttpProfile = httpProfile;
            /* 实例化要请求产品的client对象,clientProfile是可选的 */
            AsrClient client = new AsrClient(cred, "", clientProfile); // 使用轮询查询任务状态
            DescribeTaskStatusRequest req = new DescribeTaskStatusRequest
            {
                TaskId = (ulong)Convert.ToInt64(taskId)
            };

            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += async (s, e) =>
            {
                // 查询期间停止计时，同一任务不并发查询；仍在识别时再开始
                timer.Stop();
                try
                {
                    // The synchronous query runs on the thread pool; after the await, execution
                    // resumes on the dispatcher, so the widget updates below are legal.
                    DescribeTaskStatusResponse response = await Task.Run(() => client.DescribeTaskStatusSync(req));

                    string currentResult = AbstractModel.ToJsonString(response);
                    // 由于AbstractModel.ToJsonString(response) 返回 string类型
                    // 所以将其反序列化将其转为JsonObject类型
                    JObject jOb = (JObject)JsonConvert.DeserializeObject(currentResult);
                    if (jOb["Data"]["Status"].ToString() == "2")
                    {
                        string DescribeResultValue = jOb["Data"]["Result"].ToString();
                        // Removes every bracketed group such as a word-timing prefix, so
                        // "[0:0.020,0:2.500]  Hello" becomes "  Hello"; any other bracketed text
                        // in the transcript is removed too.
                        var cleanValue = Regex.Replace(DescribeResultValue, @"\[[^\]]+\]", "");//   [1:0.680,1:1.200]
                        string nowTime = DateTime.Now.ToString("d");//获取当前时间
                        string extractCount = UserInfo.GetSettingString("extractCount");//获取已提取次数
                        // Counter update, applied only on success. A missing record, a record from
                        // another day, or one left by another user is replaced with
                        // "today|1|userid" and shows 19 remaining; the same day and the same user
                        // increments instead.
                        if (extractCount == null || extractCount == "")
                        {
                            UserInfo.UpdateSettingString("extractCount", DateTime.Now.ToString("d") + "|1" + "|" + UserInfo.GetSettingString("userid"));
                            PaintNumText.Text = "今天剩余提取次数：19次";
                        }
                        else
                        {
                            string[] extractArr = extractCount.Split('|');// 2023/8/24 0:00:00|1
                            if (extractArr[0] != nowTime)// 新的一天
                            {
                                UserInfo.UpdateSettingString("extractCount", DateTime.Now.ToString("d") + "|1" + "|" + UserInfo.GetSettingString("userid"));
                                PaintNumText.Text = "今天剩余提取次数：19次";
                            }
                            else if (extractArr[0] == nowTime)// 当天
                            {
                                if (UserInfo.GetSettingString("userid") != extractArr[2])
                                {
                                    UserInfo.UpdateSettingString("extractCount", DateTime.Now.ToString("d") + "|1" + "|" + UserInfo.GetSettingString("userid"));
                                    PaintNumText.Text = "今天剩余提取次数：19次";
                                }
                                else
                                {
                                    // Re-reads the stored record and adds one: for "D|7|u42" the
                                    // new count is 8 and the label shows 20 - 8 = 12 remaining.
                                    string newNum = (Convert.ToInt32(UserInfo.GetSettingString("extractCount").Split('|')[1]) + 1) + "";
                                    UserInfo.UpdateSettingString("extractCount", DateTime.Now.ToString("d") + "|" + newNum + "|" + UserInfo.GetSettingString("userid"));
                                    PaintNumText.Text = "今天剩余提取次数：" + (20 - Convert.ToInt32(newNum)) + "次";
                                }
                            }
                        }

                        // Routes the cleaned text to the section that started this poll. The "3"
                        // branch matches ChangeLoadingStatus_Copywriting's codes, but the text
                        // path itself never starts a poll.
                        if ("1" == type)
                        {
                            ChangeLoadingStatus_Copywriting("1", "0");
                            ChangeResultShowStatus_Copywriting("1", "1");
                            this.importCopywritingOfLink_text.Text = cleanValue;
                        }
                        if ("2" == type)
                        {
                            ChangeLoadingStatus_Copywriting("2", "0");
                            ChangeResultShowStatus_Copywriting("2", "1");
                            this.importCopywritingOfMedia_text.Text = cleanValue;
                        }
                        if ("3" == type)
                        {
                            ChangeLoadingStatus_Copywriting("3", "0");
                            ChangeResultShowStatus_Copywriting("3", "1");
                            this.importCopywritingOfText_text.Text = cleanValue;
                        }
                        // The timer was already stopped at the start of the tick; not restarting
                        // it is what ends the polling.
                        timer.Stop();
                    }
                    else if (jOb["Data"]["Status"].ToString() == "3")
                    {
                        MessageBox.Show("解析失败", "");
                        if ("1" == type)
                        {
                            ChangeLoadingStatus_Copywriting("1", "0");
                        }
                        if ("2" == type)
                        {
                            ChangeLoadingStatus_Copywriting("2", "0");
                        }
                        if ("3" == type)
                        {
                            ChangeLoadingStatus_Copywriting("3", "0");
                        }
                        timer.Stop();
                    }
                    else
                    {
                        // Waiting or still-running statuses restart the timer, so the next query
                        // happens one interval after this one finished rather than on a fixed
                        // beat.
                        timer.Start();
                    }
                }
                catch
                {
                    MessageBox.Show("解析失败", "");
                    // type is passed straight through here, whereas the branches above compare it
                    // to each code; both reset the same section.
                    ChangeLoadingStatus_Copywriting(type, "0");
                    timer.Stop();
                }


            };

            timer.Start();
        }

        private void importCopywritingOfLink_copy(object sender, RoutedEventArgs e)
        {
            // Copies whatever the result box currently holds, including any edits the user made
            // after recognition.
            Clipboard.SetText(this.importCopywritingOfLink_text.Text);
        }

        private void importCopywritingOfMedia_copy(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(this.importCopywritingOfMedia_text.Text);
        }

        private void importCopywritingOfText_copy(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(this.importCopywritingOfText_text.Text);
        }
        /// <summary>
        /// Returns true only for a logged-in member. A missing or empty userid opens the login
        /// popup; a logged-in non-member gets an OK/Cancel prompt, where OK opens the VIP popup.
        /// Both branches return false, so the caller stops either way.
        /// </summary>
        private Boolean CheckLoginAndVip()
        {
            if (UserInfo.GetSettingString("userid") == null || "" == UserInfo.GetSettingString("userid"))
            {
                _mainWindow.ShowLoginPopup(null, null);
                return false;
            }
            if (UserInfo.GetSettingString("vipStatus") != "1" && UserInfo.GetSettingString("isinsvip") != "1")
            {
                if (MessageBox.Show("开通会员使用此功能", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    _mainWindow.ShowVipPopup(null, null);
                    return false;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private void CloseCopywritingPopup(object sender, RoutedEventArgs e)
        {
            _mainWindow.CloseCopywriting();
        }

        //选择按钮被点击时
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string uid = UserInfo.GetSettingString("userid");
            //选项被切换时
            string selectedItem = (control.SelectedItem as TabItem).Header.ToString();
            // The link tab shows tip1, and the local-media tab shows tip2 with the same
            // quota-label rules as Copywriting_Loaded; the label text itself is not refreshed
            // here.
            if (selectedItem == "短视频链接")
            {
                tip1.Visibility = Visibility.Visible;
                tip2.Visibility = Visibility.Collapsed;
                if (uid == null || uid == "")
                {
                    PaintNumText.Visibility = Visibility.Collapsed;
                    PaintNumText2.Visibility = Visibility.Collapsed;
                    PaintNumText3.Visibility = Visibility.Collapsed;
                    PaintNumText4.Visibility = Visibility.Visible;
                }
                else
                {
                    if (UserInfo.GetSettingString("vipStatus") == "1" || UserInfo.GetSettingString("isinsvip") == "1")
                    {
                        PaintNumText.Visibility = Visibility.Visible;
                        PaintNumText2.Visibility = Visibility.Visible;
                        PaintNumText3.Visibility = Visibility.Collapsed;
                        PaintNumText4.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        PaintNumText.Visibility = Visibility.Collapsed;
                        PaintNumText2.Visibility = Visibility.Collapsed;
                        PaintNumText3.Visibility = Visibility.Visible;
                        PaintNumText4.Visibility = Visibility.Collapsed;
                    }
                }
            }
            else if (selectedItem == "本地音视频")
            {
                tip1.Visibility = Visibility.Collapsed;
                tip2.Visibility = Visibility.Visible;
                if (uid == null || uid == "")
                {
                    PaintNumText.Visibility = Visibility.Collapsed;
                    PaintNumText2.Visibility = Visibility.Collapsed;
                    PaintNumText3.Visibility = Visibility.Collapsed;
                    PaintNumText4.Visibility = Visibility.Visible;
                }
                else
                {
                    if (UserInfo.GetSettingString("vipStatus") == "1" || UserInfo.GetSettingString("isinsvip") == "1")
                    {
                        PaintNumText.Visibility = Visibility.Visible;
                        PaintNumText2.Visibility = Visibility.Visible;
                        PaintNumText3.Visibility = Visibility.Collapsed;
                        PaintNumText4.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        PaintNumText.Visibility = Visibility.Collapsed;
                        PaintNumText2.Visibility = Visibility.Collapsed;
                        PaintNumText3.Visibility = Visibility.Visible;
                        PaintNumText4.Visibility = Visibility.Collapsed;
                    }
                }
            }
            else
            {
                // Any other tab, in practice the text import, hides both tips. It also hides every
                // quota label for members, since that path uses no recognition quota. Logged-out
                // users and non-members still see their prompts.
                tip1.Visibility = Visibility.Collapsed;
                tip2.Visibility = Visibility.Collapsed;
                if (uid == null || uid == "")
                {
                    PaintNumText.Visibility = Visibility.Collapsed;
                    PaintNumText2.Visibility = Visibility.Collapsed;
                    PaintNumText3.Visibility = Visibility.Collapsed;
                    PaintNumText4.Visibility = Visibility.Visible;
                }
                else
                {
                    if (UserInfo.GetSettingString("vipStatus") == "1" || UserInfo.GetSettingString("isinsvip") == "1")
                    {
                        PaintNumText.Visibility = Visibility.Collapsed;
                        PaintNumText2.Visibility = Visibility.Collapsed;
                        PaintNumText3.Visibility = Visibility.Collapsed;
                        PaintNumText4.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        PaintNumText.Visibility = Visibility.Collapsed;
                        PaintNumText2.Visibility = Visibility.Collapsed;
                        PaintNumText3.Visibility = Visibility.Visible;
                        PaintNumText4.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        // 改变会员时调用
        public void ChangeStatus()
        {
            // Repeats the Copywriting_Loaded logic so label visibility and the remaining count can
            // be refreshed after login or membership changes without reloading the control.
            string uid = UserInfo.GetSettingString("userid");
            if (uid == "" || uid == null)
            {
                PaintNumText.Visibility = Visibility.Collapsed;
                PaintNumText2.Visibility = Visibility.Collapsed;
                PaintNumText3.Visibility = Visibility.Collapsed;
                PaintNumText4.Visibility = Visibility.Visible;
            }
            else
            {
                if (UserInfo.GetSettingString("vipStatus") == "1" || UserInfo.GetSettingString("isinsvip") == "1")
                {
                    PaintNumText.Visibility = Visibility.Visible;
                    PaintNumText2.Visibility = Visibility.Visible;
                    PaintNumText3.Visibility = Visibility.Collapsed;
                    PaintNumText4.Visibility = Visibility.Collapsed;
                    //显示今日剩余提取次数；
                    string nowTime = DateTime.Now.ToString("d");//获取当前时间
                    string extractCount = UserInfo.GetSettingString("extractCount");//获取已提取次数
                    if (extractCount == null || extractCount == "")
                    {
                        return;
                    }
                    string[] extractArr = extractCount.Split('|');// 2023/8/24 0:00:00|1
                    // As in Copywriting_Loaded, the count is shown only for today's record
                    // belonging to the current user; otherwise the previous label text remains.
                    if (extractArr[0] == nowTime && extractArr[2] == UserInfo.GetSettingString("userid"))
                    {
                        PaintNumText.Text = "今天剩余提取次数：" + (20 - Convert.ToInt32(extractArr[1])) + "次";
                    }
                }
                else
                {
                    PaintNumText.Visibility = Visibility.Collapsed;
                    PaintNumText2.Visibility = Visibility.Collapsed;
                    PaintNumText3.Visibility = Visibility.Visible;
                    PaintNumText4.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
