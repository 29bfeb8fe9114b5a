/*
 * Reports a VIP click to the advertisement service with the advertise code and machine ID,
 * discarding the task so the caller never waits for the reply.
 */
using Newtonsoft.Json.Linq;
using synonia.Common;

namespace synonia.Api
{
    public class Advertisement
    {
        //上报VIP点击，不等待返回
        public static void AdClickVip()
        {
            _ = RequestApi.Post(APP.BaseUrl_advertisement, new JObject
            {
                { "advertiseCode", APP.AdvertiseCode },
                { "machineId", APP.MachineId },
                { "event", "AdClickVip" }
            });
        }
    }
}
