// Stand-in for the speech-recognition service and its SDK client, which NuGet does not serve and
// no served package can replace. A task fetches the media at Url and, as its result, the
// transcript published beside it (the same address with the extension .txt); it fails when
// either can't be fetched. No speech is recognised. See the README.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TencentCloud.Asr.V20190614.Models;
using TencentCloud.Common;
using TencentCloud.Common.Profile;

namespace TencentCloud.Asr.V20190614
{
    public class AsrClient
    {
        private static readonly HttpClient http = new HttpClient();
        private static readonly ConcurrentDictionary<ulong, Task<string>> tasks = new ConcurrentDictionary<ulong, Task<string>>();
        private static long lastTaskId;

        public AsrClient(Credential credential, string region, ClientProfile profile)
        {
        }

        public CreateRecTaskResponse CreateRecTaskSync(CreateRecTaskRequest request)
        {
            ulong taskId = (ulong)Interlocked.Increment(ref lastTaskId);
            tasks[taskId] = Task.Run(() => FetchTranscript(request.Url));
            return new CreateRecTaskResponse { Data = new RecTaskData { TaskId = taskId } };
        }

        //Status: 1 running, 2 done with Result, 3 failed
        public DescribeTaskStatusResponse DescribeTaskStatusSync(DescribeTaskStatusRequest request)
        {
            RecTaskData data = new RecTaskData { TaskId = request.TaskId, Status = 3 };
            Task<string> task;
            if (tasks.TryGetValue(request.TaskId, out task) && !task.IsFaulted && !task.IsCanceled)
            {
                data.Status = task.IsCompleted ? 2 : 1;
                data.Result = task.IsCompleted ? task.Result : null;
            }
            return new DescribeTaskStatusResponse { Data = data };
        }

        private static async Task<string> FetchTranscript(string url)
        {
            using (HttpResponseMessage media = await http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                media.EnsureSuccessStatusCode();
            }
            UriBuilder transcript = new UriBuilder(url);
            transcript.Path = Path.ChangeExtension(transcript.Path, ".txt");
            return await http.GetStringAsync(transcript.Uri);
        }
    }
}

namespace TencentCloud.Asr.V20190614.Models
{
    public class CreateRecTaskRequest : AbstractModel
    {
        public string EngineModelType { get; set; }
        public ulong ChannelNum { get; set; }
        public long SpeakerDiarization { get; set; }
        public long SpeakerNumber { get; set; }
        public long ResTextFormat { get; set; }
        public ulong SourceType { get; set; }
        public string Url { get; set; }
    }

    public class DescribeTaskStatusRequest : AbstractModel
    {
        public ulong TaskId { get; set; }
    }

    public class RecTaskData
    {
        public ulong TaskId { get; set; }
        public long Status { get; set; }
        public string Result { get; set; }
    }

    public class CreateRecTaskResponse : AbstractModel
    {
        public RecTaskData Data { get; set; }
    }

    public class DescribeTaskStatusResponse : AbstractModel
    {
        public RecTaskData Data { get; set; }
    }
}
