using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace synonia.Utils
{
    /// <summary>
    /// The app's settings, one JSON object in settings.json under ApplicationData\winpysq. The file
    /// is read on every call, so a value written is seen at once and after a restart.
    /// </summary>
    public class UserInfo
    {
        public static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Common.APP.AppId);
        private static readonly string SettingsFile = Path.Combine(Folder, "settings.json");

        private static JObject ReadSettings()
        {
            return File.Exists(SettingsFile) ? JObject.Parse(File.ReadAllText(SettingsFile)) : new JObject();
        }

        //未写过的键返回""
        public static string GetSettingString(string key)
        {
            return ReadSettings()[key]?.ToString() ?? "";
        }

        public static void UpdateSettingString(string key, string value)
        {
            JObject settings = ReadSettings();
            settings[key] = value;
            Directory.CreateDirectory(Folder);
            File.WriteAllText(SettingsFile, settings.ToString());
        }
    }
}
