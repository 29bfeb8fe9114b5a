/*
 * Plays one audio file at a time through NAudio. Play first releases any earlier device and
 * reader, then opens the file with MediaFoundationReader and starts a WaveOutEvent on it. Dispose
 * stops and releases both.
 */
using NAudio.Wave;
using synonia.Common;

namespace synonia.Utils
{
    //音频播放，设备与读取器来自APP
    public class NAudioPlayerUtil : APP
    {
        public static NAudioPlayerUtil Instance = new NAudioPlayerUtil();

        public void Play(string path)
        {
            Dispose();
            _reader = new MediaFoundationReader(path);
            _device = new WaveOutEvent();
            _device.Init(_reader);
            _device.Play();
        }

        public void Dispose()
        {
            _device?.Stop();
            _device?.Dispose();
            _reader?.Dispose();
            _device = null;
            _reader = null;
        }
    }
}
