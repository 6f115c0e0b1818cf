/*
 * Code-behind for a release details control; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using MainApp.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for UpdatesView.xaml
    /// </summary>
    public partial class UpdatesView : UserControl
    {
        public UpdatesView()
        {
            this.InitializeComponent();
        }
    }
}
