/*
 * Code-behind for a product group heading control; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using MainApp.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for ProductsGroupView.xaml
    /// </summary>
    public partial class ProductsGroupView : UserControl
    {
        public ProductsGroupView()
        {
            this.InitializeComponent();
        }
    }
}
