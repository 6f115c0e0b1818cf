// Stand-in for RocketUI.Controls.MainInstructionTextBlock of the RocketUI library, which can't be had.
using System.Windows.Controls;
using System.Windows.Media;

namespace RocketUI.Controls
{
    /// <summary>
    /// A heading in the style of a dialog's main instruction.
    /// </summary>
    public class MainInstructionTextBlock : TextBlock
    {
        public MainInstructionTextBlock()
        {
            FontSize = 16;
            Foreground = new SolidColorBrush(Color.FromRgb(0x00, 0x33, 0x99));
            Margin = new System.Windows.Thickness(0, 0, 0, 8);
        }
    }
}
