// Stand-in for RocketUI.BrandedWindow of the RocketUI library, which can't be had.
using System.Reflection;
using System.Windows;

namespace RocketUI
{
    /// <summary>
    /// A window titled with the program's name that opens centred at a usable size.
    /// </summary>
    public class BrandedWindow : Window
    {
        public BrandedWindow()
        {
            Title = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
            Width = 640;
            Height = 480;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
