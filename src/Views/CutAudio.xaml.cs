/*
 * Code-behind for the audio-cutting page. The open button lets the user pick an audio file, shows
 * its path and plays it through the shared player, and StopPlaying stops that player.
 */
using Microsoft.Win32;
using synonia.Utils;
using System.Windows;
using System.Windows.Controls;

namespace synonia.Views
{
    /// <summary>
    /// CutAudio.xaml 的交互逻辑
    /// </summary>
    public partial class CutAudio : UserControl
    {
        public CutAudio()
        {
            InitializeComponent();
        }

        private void OpenAudio(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "音频文件|*.mp3;*.wav;*.aac;*.m4a"
            };
            // ShowDialog returns null or false when the user cancels, and GetValueOrDefault turns
            // both into false, so nothing changes.
            if (dialog.ShowDialog().GetValueOrDefault())
            {
                audioName.Text = dialog.FileName;
                NAudioPlayerUtil.Instance.Play(dialog.FileName);
            }
        }

        //停止播放
        public void StopPlaying(object sender, RoutedEventArgs e)
        {
            NAudioPlayerUtil.Instance.Dispose();
        }
    }
}
