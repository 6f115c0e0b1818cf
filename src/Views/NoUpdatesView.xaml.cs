using System.Windows.Controls;

namespace MainApp.Views
{
    /// <summary>
    /// Interaction logic for NoUpdatesView.xaml
    /// </summary>
    public partial class NoUpdatesView : UserControl
    {
        /// <summary>
        /// Builds the view shown for NoUpdatesViewModel.
        /// </summary>
        public NoUpdatesView()
        {
            this.InitializeComponent();
        }
    }
}
