/*
 * Appends one timestamped line to log.txt in the settings folder, creating the folder first so
 * that a missing directory cannot stop the append.
 */
using System;
using System.IO;

namespace synonia.Utils
{
    public class Log
    {
        //追加一行带时间的日志到设置目录下的log.txt
        public static void log(string message)
        {
            Directory.CreateDirectory(UserInfo.Folder);
            File.AppendAllText(Path.Combine(UserInfo.Folder, "log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
