/*
 * Loads the enabled music sources into a combo box when the window opens. On search, it queries
 * the selected source through MusicBLL and shows the results in a grid as a table view.
 */
namespace WpfTest
{
    using System.Windows;
    using System.Windows.Controls;
    using BLL;
    using DAL;
    using Model;

    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void FrmMain_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (MusicSource source in Info.Sources)
            {
                if (source.Enabled)
                {
                    this.cboSource.Items.Add(source);
                }
            }

            // Preselects the first enabled source so a search has a source to use by default.
            this.cboSource.SelectedIndex = 0;
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            MusicSource source = (MusicSource)this.cboSource.SelectedItem;
            MusicBLL musicBLL = new MusicBLL(source.Value);
            // The result is converted to a table, and its default view is bound to the grid.
            this.dgvMusic.ItemsSource = Music.ModelToTable(musicBLL.Search(this.txtWord.Text, 1, 30)).DefaultView;
        }
    }
}
