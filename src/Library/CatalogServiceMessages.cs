/*
 * Relays each CatalogService event to the event aggregator as a matching message object, so
 * aggregator subscribers learn of catalog loading, progress, success and failure. The handlers are
 * attached in the constructor and publish on the current thread, which is the thread that raised
 * the event. Start does nothing.
 */
using Caliburn.Micro;
using MainApp.Messages;
using RocketApp;
using RocketApp.Attributes;
using System;

namespace MainApp.Library
{
    [Singleton]
    internal class CatalogServiceMessages : IBackgroundService
    {
        public CatalogServiceMessages(IEventAggregator eventAggregator, CatalogService catalogService)
        {
            catalogService.CatalogLoaded += (sender, e) => eventAggregator.PublishOnCurrentThreadAsync(new CatalogLoadedMessage());
            catalogService.CatalogLoading += (sender, e) => eventAggregator.PublishOnCurrentThreadAsync(new CatalogLoadingMessage());
            catalogService.CatalogLoadFailed += (sender, e) => eventAggregator.PublishOnCurrentThreadAsync(new CatalogLoadFailedMessage(e.Exception));
            catalogService.CatalogLoadProgress += (sender, e) => eventAggregator.PublishOnCurrentThreadAsync(new CatalogLoadProgressMessage(e.Progress));
        }

        public void Start()
        {
        }
    }
}
