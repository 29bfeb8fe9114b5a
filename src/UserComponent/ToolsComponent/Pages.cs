/*
 * Loading fills itself with an indeterminate progress bar, 200 by 10 and vertically centred.
 * Extract, Md5 and Watermarkc are user controls that have no members.
 */
using System.Windows;
using System.Windows.Controls;

namespace synonia.UserComponent.ToolsComponent
{
    //加载动画
    public class Loading : UserControl
    {
        public Loading()
        {
            Content = new ProgressBar { IsIndeterminate = true, Width = 200, Height = 10, VerticalAlignment = VerticalAlignment.Center };
        }
    }

    //菜单打开的工具页面，尚无内容
    public class Extract : UserControl { }
    public class Md5 : UserControl { }
    public class Watermarkc : UserControl { }
}
