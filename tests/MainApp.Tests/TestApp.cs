/*
 * Sets up the program's services for one test the way the bootstrapper does: a fresh
 * SimpleContainer with the services and MainWindowViewModel as singletons,
 * InstalledProductsService answered from a dictionary, and IoC pointed at that container. IoC and
 * Settings.Default are shared statics, which is why the assembly attribute turns off parallel test
 * runs. LoadCatalog runs a start action and blocks until CatalogLoaded or CatalogLoadFailed fires.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using MainApp.Library;
using MainApp.Models;
using MainApp.Properties;
using MainApp.ViewModels;
using WindowsInstaller;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MainApp.Tests
{
    /// <summary>
    /// Joins the program's services as the bootstrapper does, with the catalog read from a given
    /// address and Windows Installer answered from a list of installed versions by upgrade code.
    /// </summary>
    internal class TestApp
    {
        /// <summary>
        /// Upgrade codes that the tests look products up by; AllInstalled gives each one an
        /// installed version.
        /// </summary>
        public static readonly Guid InRange = new Guid("A0000000-0000-0000-0000-00000000000A");
        public static readonly Guid BelowMinimum = new Guid("B0000000-0000-0000-0000-00000000000B");
        public static readonly Guid AtMaximum = new Guid("C0000000-0000-0000-0000-00000000000C");
        public static readonly Guid NoNewerRelease = new Guid("E0000000-0000-0000-0000-00000000000E");

        public static readonly Dictionary<Guid, string> AllInstalled = new Dictionary<Guid, string>
        {
            [InRange] = "1.9",
            [BelowMinimum] = "2.5",
            [AtMaximum] = "5.0.0",
            [NoNewerRelease] = "1.5",
        };

        /// <summary>
        /// The trailing separator makes the URI name a folder, so new Uri(CatalogUrl, "missing/")
        /// resolves inside Catalog instead of replacing it.
        /// </summary>
        public static readonly string CatalogUrl = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalog") + Path.DirectorySeparatorChar).AbsoluteUri;

        public TestApp(string catalogBaseUrl, Dictionary<Guid, string> installedVersions)
        {
            // Written to the shared settings before any service is resolved from the new
            // container.
            Settings.Default.CatalogBaseUrl = catalogBaseUrl;

            var container = new SimpleContainer();
            container.RegisterSingleton(typeof(IEventAggregator), null, typeof(EventAggregator));
            // Each resolution of InstalledProductsService yields this one object, which answers
            // from the given dictionary instead of Windows Installer.
            container.RegisterInstance(typeof(InstalledProductsService), null, new InstalledProductsStandIn(installedVersions));
            foreach (var type in new[] { typeof(CatalogService), typeof(CatalogServiceMessages), typeof(BackgroundUpdatesService), typeof(MainWindowViewModel) })
            {
                container.RegisterSingleton(type, null, type);
            }

            // Replaces IoC's delegates, so whatever is resolved afterwards comes from this test's
            // container and not from an earlier one.
            IoC.GetInstance = container.GetInstance;
            IoC.GetAllInstances = service => container.GetAllInstances(service, null);
            IoC.BuildUp = container.BuildUp;

            CatalogService = IoC.Get<CatalogService>();
            // Resolved only so the singleton exists before a load starts; the result is dropped.
            IoC.Get<CatalogServiceMessages>();
        }

        public CatalogService CatalogService { get; }

        /// <summary>
        /// Runs <paramref name="start"/> and waits until the catalog load that it starts has ended.
        /// </summary>
        public void LoadCatalog(Action start)
        {
            using (var ended = new ManualResetEventSlim())
            {
                // Both handlers are attached before start runs, so a load that ends inside start
                // itself is still seen.
                EventHandler loaded = (sender, e) => ended.Set();
                EventHandler<ExceptionEventArgs> failed = (sender, e) => ended.Set();
                CatalogService.CatalogLoaded += loaded;
                CatalogService.CatalogLoadFailed += failed;

                start();

                // A load that never ends fails the test after 30 seconds instead of hanging it.
                Assert.True(ended.Wait(TimeSpan.FromSeconds(30)), "The catalog load did not end.");
                // Detached so that a later load in the same test does not set an already disposed
                // event.
                CatalogService.CatalogLoaded -= loaded;
                CatalogService.CatalogLoadFailed -= failed;
            }
        }

        private class InstalledProductsStandIn : InstalledProductsService
        {
            private readonly Dictionary<Guid, string> _installedVersions;

            public InstalledProductsStandIn(Dictionary<Guid, string> installedVersions)
            {
                _installedVersions = installedVersions;
            }

            internal override IEnumerable<InstalledProduct> GetInstalledProducts(IEnumerable<Guid> upgradeCodes)
            {
                // Keeps only the codes present in the dictionary; each gets its braced upgrade
                // code, a new random product code and the listed version. ToList fixes those
                // product codes, which would otherwise change on each enumeration.
                return upgradeCodes
                    .Where(_installedVersions.ContainsKey)
                    .Select(code => new InstalledProduct(new TestInstaller(), code.ToString("B"), Guid.NewGuid().ToString("B"), _installedVersions[code]))
                    .ToList();
            }
        }

        private class TestInstaller : Installer
        {
            public StringList get_RelatedProducts(string UpgradeCode) => throw new NotSupportedException();

            /// <summary>
            /// ProductName answers "Product " followed by the product code; any other attribute is
            /// null.
            /// </summary>
            public string this[string product, string attribute] => attribute == "ProductName" ? "Product " + product : null;
        }
    }
}
