/*
 * Code-behind for the works list. Choosing an entry swaps the list for an edit view showing that
 * file name, and GoBack swaps back.
 */
using synonia.Utils;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace synonia.Views
{
    /// <summary>
    /// Works.xaml 的交互逻辑
    /// </summary>
    public partial class Works : UserControl
    {
        public Works()
        {
            InitializeComponent();
        }

        //作品列表：设置目录下works文件夹中的音频
        public void SelectWorks()
        {
            string worksFolder = Path.Combine(UserInfo.Folder, "works");
            // A missing folder gives a null source, which empties the list instead of throwing.
            worksList.ItemsSource = Directory.Exists(worksFolder) ? Directory.GetFiles(worksFolder).Select(Path.GetFileName).ToList() : null;
        }

        private void WorksList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (worksList.SelectedItem == null)
            {
                return;
            }
            editWorkName.Text = worksList.SelectedItem.ToString();
            showWorks.Visibility = Visibility.Hidden;
            showEditWorks.Visibility = Visibility.Visible;
        }

        public void GoBack(object sender, RoutedEventArgs e)
        {
            // Clearing the selection fires SelectionChanged with no item, which returns early. It
            // also lets the same entry be chosen again later.
            worksList.SelectedItem = null;
            showEditWorks.Visibility = Visibility.Hidden;
            showWorks.Visibility = Visibility.Visible;
        }
    }
}
