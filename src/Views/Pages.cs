/*
 * Declares seven UserControl subclasses with no members, so each shows nothing until content is
 * set on it.
 */
using System.Windows.Controls;

namespace synonia.Views
{
    //菜单打开的页面，尚无内容
    public class DialogueDubbing : UserControl { }
    public class Splicing : UserControl { }
    public class Volume : UserControl { }
    public class Format : UserControl { }
    public class AddBgm : UserControl { }
    public class ExtractAudio : UserControl { }
    public class Shorten : UserControl { }
}
