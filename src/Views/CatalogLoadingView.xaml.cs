using System.Windows.Controls;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for CatalogLoadingView.xaml
    /// </summary>
    public partial class CatalogLoadingView : UserControl
    {
        /// <summary>
        /// Builds the view; the progress bar follows CatalogLoadingViewModel's progress.
        /// </summary>
        public CatalogLoadingView()
        {
            this.InitializeComponent();
        }
    }
}
