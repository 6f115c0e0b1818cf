/*
 * Checks that once the catalog loads with every test product installed, BackgroundUpdatesService
 * publishes FoundUpdatesInBackgroundMessage on the event aggregator.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using MainApp.Library;
using MainApp.Messages;
using Xunit;

namespace MainApp.Tests
{
    public class BackgroundUpdatesServiceTests
    {
        [Fact]
        public void ListedProductsAreAnnouncedAsFoundUpdates()
        {
            var app = new TestApp(TestApp.CatalogUrl, TestApp.AllInstalled);
            var handler = new FoundUpdatesHandler();
            // SubscribeOnPublishedThread runs the handler on whichever thread publishes, so no
            // dispatcher is needed to receive it.
            IoC.Get<IEventAggregator>().SubscribeOnPublishedThread(handler);
            // Resolving the singleton creates it before the load starts; the instance is not kept.
            IoC.Get<BackgroundUpdatesService>();

            app.LoadCatalog(app.CatalogService.Start);

            Assert.True(handler.FoundUpdates.Wait(TimeSpan.FromSeconds(30)));
        }

        private class FoundUpdatesHandler : IHandle<FoundUpdatesInBackgroundMessage>
        {
            /// <summary>
            /// Lets the test thread wait for a message that may be published on another thread.
            /// </summary>
            public ManualResetEventSlim FoundUpdates { get; } = new ManualResetEventSlim();

            public Task HandleAsync(FoundUpdatesInBackgroundMessage message, CancellationToken cancellationToken)
            {
                FoundUpdates.Set();
                return Task.CompletedTask;
            }
        }
    }
}
