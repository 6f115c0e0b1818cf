/*
 * Reacts to the catalog service's load results during a background update check. When loading
 * fails, it traces the error and shuts the application down. When loading succeeds, it publishes
 * FoundUpdatesInBackgroundMessage if any installed product has updates, and otherwise shuts down.
 * The handlers are attached in the constructor, so they are live as soon as the singleton is
 * built, and Start does nothing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Caliburn.Micro;
using MainApp.Messages;
using RocketApp;
using RocketApp.Attributes;

namespace MainApp.Library
{
    [Singleton]
    internal class BackgroundUpdatesService : PropertyChangedBase, IBackgroundService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly CatalogService _catalogService;

        public BackgroundUpdatesService(IEventAggregator eventAggregator, CatalogService catalogService)
        {
            _eventAggregator = eventAggregator;
            _catalogService = catalogService;

            _catalogService.CatalogLoaded += CatalogService_CatalogLoaded;
            _catalogService.CatalogLoadFailed += CatalogService_CatalogLoadFailed;
        }

        private void CatalogService_CatalogLoadFailed(object sender, ExceptionEventArgs e)
        {
            Trace.TraceError($"Error loading catalog in background: {e.Exception.Message}");
            ExitApp();
        }

        private void ExitApp()
        {
            // Catalog events are raised from a background task continuation, so shutdown is
            // marshalled onto the UI thread that owns Application.Current.
            OnUIThread(() => System.Windows.Application.Current.Shutdown());
        }

        private void CatalogService_CatalogLoaded(object sender, EventArgs e)
        {
            if (_catalogService.Catalog.InstalledProductsWithUpdates.Any())
            {
                _eventAggregator.PublishOnUIThreadAsync(new FoundUpdatesInBackgroundMessage());
            }
            else
            {
                ExitApp();
            }
        }

        public void Start()
        {
        }
    }
}
