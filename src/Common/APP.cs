/*
 * Holds app-wide constants and writable static session values shared across the program. The user
 * fields are read from saved settings through UserInfo.GetSettingString once, when the APP type is
 * first initialized. Later changes to those settings are not seen until the fields are reassigned.
 * Base addresses for business, voice-library, sharing and ad requests are kept here as well.
 */
using NAudio.Wave;
using synonia.Utils;
using System;

namespace synonia.Common
{
    public class APP
    {
        public const string AppName = "配音神器"; //app名字
        public const string WebSite = "https://www.dubbing-studio.example/";//配音网页
        public const string CurrentVersion = "1.2.3";
        public const string AppId = "winpysq"; //appid
        public const string WinKeyPreFix = "winp";//注册表前缀

        /// <summary>
        /// Starts empty and is writable, so it can be filled in at run time.
        /// </summary>
        public static string AdvertiseCode = string.Empty;//广告id

        public static string TxRecordKey = "YOUR_TENCENT_SECRET_KEY";
        public static string TxRecordID = "YOUR_TENCENT_SECRET_ID";

        //新接口
        public static string MachineId = UserInfo.GetSettingString("machineId");
        public static string Df = "win";
        public static string Market = "win";
        public static string UserId = UserInfo.GetSettingString("userid");
        public static string UserName = UserInfo.GetSettingString("userName");
        //头像
        public static string UserImage = UserInfo.GetSettingString("userImage");
        public static string SId = UserInfo.GetSettingString("sid");
        public static string Telephone = UserInfo.GetSettingString("telephone");
        public static string VipStatus = UserInfo.GetSettingString("vipStatus");
        //svip状态
        public static string SvipStatus = UserInfo.GetSettingString("isinsvip");
        public static string VipEndTime = UserInfo.GetSettingString("vipendtime");
        public static string SvipEndTime = UserInfo.GetSettingString("svipendtime");
        public static string Version = "4.0";
        /// <summary>
        /// Holds milliseconds since the Unix epoch in UTC as text; for example, 1.5 seconds past
        /// the epoch gives "1500". It is computed once during static initialization, so it stays
        /// fixed for the whole process.
        /// </summary>
        public static string TimeStamp = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
        //主干业务（用户、支付、提现、积分）
        public static string BaseUrl_data = "https://biz.dubbing-service.example/win";
        //声音库
        public static string BaseUrl_mainData = "https://ser.dubbing-service.example/wintts/tts";
        //分享员返佣
        public static string Share_mainData = "https://ser.dubbing-service.example/share/share";
        public static string BaseUrl_advertisement = "https://ser.dubbing-service.example/bizad/ad/winpyeEvent";
        /// <summary>
        /// Unlike the static members above, these are instance fields, so each APP object owns its
        /// own NAudio output device and media reader.
        /// </summary>
        public IWavePlayer _device;
        public MediaFoundationReader _reader;
    }
}
