/*
 * Drives MainWindowViewModel through catalog loads and checks which screen becomes ActiveItem: the
 * loading screen during progress, NoUpdatesViewModel after a refresh with nothing installed, and
 * CatalogLoadFailedViewModel when the load fails, whether the window is activated during the load
 * or after it. One test swaps Caliburn's PlatformProvider to check that each screen change goes
 * through OnUIThread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Caliburn.Micro;
using MainApp.Commands;
using MainApp.ViewModels;
using Xunit;

namespace MainApp.Tests
{
    public class MainWindowViewModelTests
    {
        [Fact]
        public void LoadingShowsTheLoadingScreenWithItsProgress()
        {
            var app = new TestApp(TestApp.CatalogUrl, TestApp.AllInstalled);
            var mainWindow = IoC.Get<MainWindowViewModel>();
            var screens = new List<object>();
            var progressValues = new List<double>();
            app.CatalogService.CatalogLoadProgress += (sender, e) =>
            {
                screens.Add(mainWindow.ActiveItem);
                // -1 marks a screen that is not the loading screen, so a wrong screen also breaks
                // the sequence comparison.
                progressValues.Add((mainWindow.ActiveItem as CatalogLoadingViewModel)?.ProgressValue ?? -1);
            };

            app.LoadCatalog(app.CatalogService.Start);

            Assert.All(screens, screen => Assert.IsType<CatalogLoadingViewModel>(screen));
            Assert.Equal(new[] { 0.5, 1.0 }, progressValues);
        }

        [Fact]
        public void RefreshReloadsTheCatalogAndShowsNoUpdatesWhenNoProductMatches()
        {
            // An empty dictionary means no product that the catalog lists is installed.
            var app = new TestApp(TestApp.CatalogUrl, new Dictionary<Guid, string>());
            var mainWindow = IoC.Get<MainWindowViewModel>();
            var screensSetOffTheUIThread = new List<object>();
            mainWindow.ActivationProcessed += (sender, e) =>
            {
                // Depth is zero only outside every UIThreadMarker.OnUIThread call on this thread,
                // so this records activations made without passing through the UI-thread hook.
                if (UIThreadMarker.Depth == 0) screensSetOffTheUIThread.Add(e.Item);
            };

            // Set after TestApp is built and restored in finally, so later tests run with the
            // plain provider again.
            PlatformProvider.Current = new UIThreadMarker();
            try
            {
                // The refresh command starts the load here instead of CatalogService.Start, so the
                // test also covers that the command reloads the catalog.
                app.LoadCatalog(() => ViewCommands.RefreshViews.Execute(null));
            }
            finally
            {
                PlatformProvider.Current = new DefaultPlatformProvider();
            }

            Assert.NotNull(app.CatalogService.Catalog);
            Assert.IsType<NoUpdatesViewModel>(mainWindow.ActiveItem);
            Assert.Empty(screensSetOffTheUIThread);
        }

        [Fact]
        public void UnreachableCatalogShowsTheConnectionHint()
        {
            // Port 0 lets the system pick a free port; stopping the listener leaves it closed, so
            // a connection to it is expected to be refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var app = new TestApp($"http://127.0.0.1:{closedPort}/", TestApp.AllInstalled);
            var mainWindow = IoC.Get<MainWindowViewModel>();

            app.LoadCatalog(app.CatalogService.Start);

            Assert.IsType<WebException>(app.CatalogService.LoadException);
            var failed = Assert.IsType<CatalogLoadFailedViewModel>(mainWindow.ActiveItem);
            // For this failure the screen shows a fixed connection hint instead of the exception's
            // message.
            Assert.Equal("Please make sure your computer is connected to the internet.", failed.ErrorText);
        }

        [Fact]
        public void WindowOpenedAfterAFailedLoadShowsTheErrorsOwnMessage()
        {
            var app = new TestApp(new Uri(new Uri(TestApp.CatalogUrl), "missing/").AbsoluteUri, TestApp.AllInstalled);
            app.LoadCatalog(app.CatalogService.Start);

            // As the bootstrapper opens the main window: attach a view, then activate. Caliburn holds
            // the view weakly, so the test keeps it alive.
            var mainWindow = IoC.Get<MainWindowViewModel>();
            var view = new object();
            ((IViewAware)mainWindow).AttachView(view, null);
            ScreenExtensions.TryActivateAsync(mainWindow).Wait();
            GC.KeepAlive(view);

            var failed = Assert.IsType<CatalogLoadFailedViewModel>(mainWindow.ActiveItem);
            // Unlike the unreachable-server test, the expected text is the exception's own
            // Message.
            Assert.Equal(app.CatalogService.LoadException.Message, failed.ErrorText);
        }

        /// <summary>
        /// Marks the work that the program hands to the UI thread, as the dispatcher would take it there.
        /// </summary>
        private class UIThreadMarker : DefaultPlatformProvider
        {
            /// <summary>
            /// ThreadStatic keeps the count per thread, so a call on one thread does not mark work
            /// running on another.
            /// </summary>
            [ThreadStatic]
            public static int Depth;

            public override void OnUIThread(Action action)
            {
                Depth++;
                try
                {
                    action();
                }
                finally
                {
                    Depth--;
                }
            }
        }
    }
}
