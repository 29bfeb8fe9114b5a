// Stand-in for the speech-recognition SDK's common types, which NuGet does not serve: only the
// members that Copywriting calls. See the README.
using Newtonsoft.Json;

namespace TencentCloud.Common
{
    public class Credential
    {
        public string SecretId { get; set; }
        public string SecretKey { get; set; }
    }

    public class AbstractModel
    {
        public static string ToJsonString(object model)
        {
            return JsonConvert.SerializeObject(model);
        }
    }
}

namespace TencentCloud.Common.Profile
{
    public class ClientProfile
    {
        public HttpProfile HttpProfile { get; set; }
    }

    public class HttpProfile
    {
        public string Endpoint { get; set; }
    }
}
