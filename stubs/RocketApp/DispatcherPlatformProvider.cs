// Part of the RocketApp stand-in: does what Caliburn.Micro's WPF platform provider does for the UI
// thread, since only Caliburn.Micro.Core is to be had.
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Caliburn.Micro;

namespace RocketApp
{
    /// <summary>
    /// Runs UI work on the application's Dispatcher, from whichever thread asks for it.
    /// </summary>
    internal class DispatcherPlatformProvider : DefaultPlatformProvider
    {
        private readonly Dispatcher _dispatcher;

        public DispatcherPlatformProvider(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public override void OnUIThread(Action action)
        {
            if (_dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _dispatcher.Invoke(action);
            }
        }

        public override Task OnUIThreadAsync(Func<Task> action)
        {
            return _dispatcher.CheckAccess() ? action() : _dispatcher.InvokeAsync(action).Task.Unwrap();
        }
    }
}
