/*
 * A second player object for background music, hiding the base Instance field.
 */
namespace synonia.Utils
{
    //背景音乐播放，与NAudioPlayerUtil各用一个设备
    public class NAudioBgmPlayerUtil : NAudioPlayerUtil
    {
        public static new NAudioBgmPlayerUtil Instance = new NAudioBgmPlayerUtil();
    }
}
