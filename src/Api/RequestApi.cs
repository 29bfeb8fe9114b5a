using Newtonsoft.Json.Linq;
using synonia.Common;
using synonia.Utils;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace synonia.Api
{
    public class RequestApi
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// With the setting "ServerUrl" set, the address keeps its path but takes that scheme,
        /// host and port; without it the address is returned as it is.
        /// </summary>
        public static string MapUrl(string url)
        {
            string serverUrl = UserInfo.GetSettingString("ServerUrl");
            if (serverUrl == "")
            {
                return url;
            }
            Uri server = new Uri(serverUrl);
            return new UriBuilder(url) { Scheme = server.Scheme, Host = server.Host, Port = server.Port }.Uri.AbsoluteUri;
        }

        //灰度控制（版本号等）
        public static Task<JObject> GrayControl(JObject data)
        {
            return Post(APP.BaseUrl_data + "/grayControl", data);
        }

        //短视频链接解析
        public static Task<JObject> VideoParse(JObject data)
        {
            return Post(APP.BaseUrl_data + "/videoParse", data);
        }

        //微信登录二维码
        public static Task<JObject> WxLoginQrcode(JObject data)
        {
            return Post(APP.BaseUrl_data + "/wxLoginQrcode", data);
        }

        //微信登录状态
        public static Task<JObject> WxLoginStatus(JObject data)
        {
            return Post(APP.BaseUrl_data + "/wxLoginStatus", data);
        }

        /// <summary>
        /// Posts data as JSON and returns the reply; when no server answers or the reply is not
        /// JSON, logs it and returns {"status":"-1"}.
        /// </summary>
        public static async Task<JObject> Post(string url, JObject data)
        {
            try
            {
                HttpResponseMessage response = await client.PostAsync(MapUrl(url), new StringContent((data ?? new JObject()).ToString(), Encoding.UTF8, "application/json"));
                return JObject.Parse(await response.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                Log.log(url + " " + ex.Message);
                return new JObject { { "status", "-1" } };
            }
        }
    }
}
