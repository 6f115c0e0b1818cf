/*
 * Starts the application by registering the catalog services with the background services, then
 * branches on a "/background" argument, matched case-insensitively. In normal mode it starts the
 * services and opens the main window at once. In background mode it subscribes this bootstrapper
 * to the event aggregator and adds the background updates service. The window then opens only when
 * a FoundUpdatesInBackgroundMessage is handled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using MainApp.Library;
using MainApp.Messages;
using MainApp.ViewModels;
using RocketApp;

namespace MainApp
{
    class Bootstrapper : AutomaticBootstrapper, IHandle<FoundUpdatesInBackgroundMessage>
    {
        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            var isBackground = e.Args.Any(arg => arg.ToLower() == "/background");

            base.OnStartup(sender, e);

            this.BackgroundServices.Add<CatalogService>()
                .Add<CatalogServiceMessages>();

            if (isBackground)
            {
                var events = IoC.Get<IEventAggregator>();
                events.Subscribe(this);
                this.BackgroundServices.Add<BackgroundUpdatesService>();
            }

            // Start comes after every Add, so the service added for background mode is started
            // along with the catalog services.
            this.BackgroundServices.Start();

            if (!isBackground)
            {
                this.OpenMainWindow();
            }
        }

        internal void OpenMainWindow()
        {
            this.DisplayRootViewFor<MainWindowViewModel>();
        }

        public Task HandleAsync(FoundUpdatesInBackgroundMessage message, CancellationToken cancellationToken)
        {
            this.OpenMainWindow();
            return Task.CompletedTask;
        }
    }
}
