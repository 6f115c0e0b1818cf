/*
 * Code-behind for the catalog load failure control; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;
using MainApp.ViewModels;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for CatalogLoadFailedView.xaml
    /// </summary>
    public partial class CatalogLoadFailedView : UserControl
    {
        public CatalogLoadFailedView()
        {
            this.InitializeComponent();
        }
    }
}
