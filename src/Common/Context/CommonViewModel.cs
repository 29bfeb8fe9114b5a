namespace synonia.Common.Context
{
    //主窗口的DataContext
    public class CommonViewModel : ViewModelBase
    {
    }
}
