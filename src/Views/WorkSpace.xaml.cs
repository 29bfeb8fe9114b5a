using synonia.Utils;
using System;
using System.Windows.Controls;

namespace synonia.Views
{
    /// <summary>
    /// WorkSpace.xaml 的交互逻辑
    /// </summary>
    public partial class WorkSpace : UserControl
    {
        public WorkSpace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text limit comes from "viptextsize" for "1", else from "freetextsize"; an empty
        /// setting means no limit.
        /// </summary>
        public void ChangeTextMaxLength(string svip)
        {
            string textSize = UserInfo.GetSettingString("1" == svip ? "viptextsize" : "freetextsize");
            text.MaxLength = textSize == "" ? 0 : Convert.ToInt32(textSize);
            Text_TextChanged(null, null);
        }

        //字数统计
        public void Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            textCount.Text = text.MaxLength == 0 ? text.Text.Length.ToString() : text.Text.Length + "/" + text.MaxLength;
        }
    }
}
