/*
 * Reads a file's size in whole mebibytes and a media file's length in whole seconds through
 * TagLib. Both values are truncated, so a 2,000,000-byte file gives 1.
 */
using System.IO;

namespace synonia.Utils
{
    public class MediaInfo
    {
        //文件大小（整兆）
        public static int GetMediaSize(string path)
        {
            return (int)(new FileInfo(path).Length / 1024 / 1024);
        }

        //音视频时长（整秒）
        public static int GetVideoTime(string path)
        {
            using (TagLib.File file = TagLib.File.Create(path))
            {
                return (int)file.Properties.Duration.TotalSeconds;
            }
        }
    }
}
