/*
 * Code-behind for a product tile control; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using MainApp.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for ProductItemView.xaml
    /// </summary>
    public partial class ProductItemView : UserControl
    {
        public ProductItemView()
        {
            this.InitializeComponent();
        }
    }
}
