/*
 * Exposes a shared command that shuts down the running WPF application when executed.
 */
using System.Windows;
using System.Windows.Input;

namespace MainApp.Commands
{
    internal static class AppCommands
    {
        public static readonly ICommand ExitApp = new DelegateCommand(() => Application.Current.Shutdown());
    }
}
