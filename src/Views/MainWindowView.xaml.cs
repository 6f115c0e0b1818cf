/*
 * Code-behind for the main window, a BrandedWindow whose constructor only loads its XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using RocketUI;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for MainWindowView.xaml
    /// </summary>
    public partial class MainWindowView : BrandedWindow
    {
        public MainWindowView()
        {
            this.InitializeComponent();
        }
    }
}
