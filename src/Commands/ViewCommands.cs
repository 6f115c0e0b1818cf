/*
 * Shared command that broadcasts a new RefreshViewsMessage to event-aggregator subscribers when
 * executed.
 */
using MainApp.Messages;
using System.Windows.Input;

namespace MainApp.Commands
{
    internal static class ViewCommands
    {
        public static readonly ICommand RefreshViews = new MessageCommand<RefreshViewsMessage>();
    }
}
