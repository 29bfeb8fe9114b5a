using synonia.Api;
using System;
using System.IO;
using System.Net.Http;

namespace synonia.Utils
{
    public class AliyunOssUtil
    {
        //对象存储地址
        public const string BucketUrl = "https://oss.dubbing-service.example";

        /// <summary>
        /// Puts the file under the object key fileName and returns the object's address.
        /// </summary>
        public static Uri upload(string fileName, string path)
        {
            Uri uri = new Uri(RequestApi.MapUrl(BucketUrl + "/" + fileName));
            using (HttpClient client = new HttpClient())
            using (ByteArrayContent content = new ByteArrayContent(File.ReadAllBytes(path)))
            {
                client.PutAsync(uri, content).GetAwaiter().GetResult().EnsureSuccessStatusCode();
            }
            return uri;
        }
    }
}
