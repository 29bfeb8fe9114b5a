/*
 * Declares five subclasses of Loading that add nothing and inherit its indeterminate progress bar.
 */
using synonia.UserComponent.ToolsComponent;

namespace synonia.UserComponent
{
    //与ToolsComponent.Loading相同的加载动画
    public class LoadingLogin : Loading { }
    public class LoadingSynth : Loading { }
    public class LoadingMP4 : Loading { }
    public class LoadingUpload : Loading { }
    public class LoadingSave : Loading { }
}
