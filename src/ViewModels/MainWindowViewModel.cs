/*
 * Conducts the main window's single active screen from the catalog service's state. When the view
 * first becomes ready, it reads the current state to pick the loading, failure or loaded screen.
 * After that it follows loading, loaded and failed messages, switching screens on the UI thread. A
 * refresh message only starts a reload and does not change the screen itself.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using MainApp.Library;
using MainApp.Messages;
using MainApp.Models;
using RocketApp.Attributes;

namespace MainApp.ViewModels
{
    [Singleton]
    class MainWindowViewModel : Conductor<object>,
        IHandle<CatalogLoadingMessage>,
        IHandle<CatalogLoadedMessage>,
        IHandle<CatalogLoadFailedMessage>,
        IHandle<RefreshViewsMessage>
    {
        private readonly IEventAggregator _eventAggregator;

        public MainWindowViewModel(IEventAggregator eventAggregator, CatalogService catalogService)
        {
            _eventAggregator = eventAggregator;
            CatalogService = catalogService;

            eventAggregator.Subscribe(this);
        }

        public CatalogService CatalogService { get; }

        protected override void OnViewReady(object view)
        {
            base.OnViewReady(view);

            // Order matters: loading wins over a stored exception, and an exception wins over a
            // catalog. When none applies, ActiveItem is left unset.
            if (CatalogService.IsLoading)
            {
                ActiveItem = new CatalogLoadingViewModel(_eventAggregator);
            }
            else if (CatalogService.LoadException != null)
            {
                ActiveItem = new CatalogLoadFailedViewModel(CatalogService.LoadException);
            }
            else if (CatalogService.Catalog != null)
            {
                ShowLoadedCatalog();
            }
        }

        public Task HandleAsync(RefreshViewsMessage message, CancellationToken cancellationToken)
        {
            // The returned task is not awaited, so this handler completes immediately.
            CatalogService.RefreshCatalogAsync();
            return Task.CompletedTask;
        }

        public Task HandleAsync(CatalogLoadedMessage message, CancellationToken cancellationToken)
        {
            // Handlers can be called off the UI thread, so every ActiveItem change from a message
            // is marshalled through OnUIThread.
            this.OnUIThread(ShowLoadedCatalog);
            return Task.CompletedTask;
        }

        private void ShowLoadedCatalog()
        {
            // A catalog with no products that have updates shows the no-updates screen instead of
            // an empty list.
            if (CatalogService.Catalog.InstalledProductsWithUpdates.Any())
            {
                ActiveItem = new ProductListViewModel(CatalogService.Catalog);
            }
            else
            {
                ActiveItem = new NoUpdatesViewModel();
            }
        }

        public Task HandleAsync(CatalogLoadingMessage message, CancellationToken cancellationToken)
        {
            this.OnUIThread(() => ActiveItem = new CatalogLoadingViewModel(_eventAggregator));
            return Task.CompletedTask;
        }

        public Task HandleAsync(CatalogLoadFailedMessage message, CancellationToken cancellationToken)
        {
            this.OnUIThread(() => ActiveItem = new CatalogLoadFailedViewModel(message.Exception));
            return Task.CompletedTask;
        }
    }
}
