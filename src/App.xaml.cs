using System.Windows;

namespace synonia
{
    public partial class App : Application
    {
    }
}
