using System.Windows.Controls;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for ProductListView.xaml
    /// </summary>
    public partial class ProductListView : UserControl
    {
        /// <summary>
        /// Builds the view; Products are grouped by their group and sorted by SortValue.
        /// </summary>
        public ProductListView()
        {
            this.InitializeComponent();
        }
    }
}
