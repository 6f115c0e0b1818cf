/*
 * Loads the update catalog on a thread-pool task. It reads products.xml, asks Windows Installer
 * which listed products are installed, then fetches each matched product's releases file to
 * collect newer releases. Start triggers a refresh. Start, progress, success and failure are
 * reported through events raised from inside the task and its continuation, not marshalled to the
 * UI thread. IsLoading, IsLoaded, LoadException and Catalog raise property-change notifications,
 * which other services and listeners can observe.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using MainApp.Models;
using RocketApp;
using RocketApp.Attributes;

namespace MainApp.Library
{
    [Singleton]
    internal class CatalogService : PropertyChangedBase, IBackgroundService
    {
        private readonly InstalledProductsService _installedProductsService;

        /// <summary>
        /// Backing fields for the notifying properties below; they are written from the load task
        /// and its continuation.
        /// </summary>
        private Exception _loadException;
        private bool _isLoading;
        private bool _isLoaded;
        private Catalog _catalog;

        public CatalogService(InstalledProductsService installedProductsService)
        {
            _installedProductsService = installedProductsService;
        }

        public event EventHandler CatalogLoading;

        public event EventHandler CatalogLoaded;

        public event EventHandler<ExceptionEventArgs> CatalogLoadFailed;

        public event EventHandler<CatalogLoadProgressEventArgs> CatalogLoadProgress;

        /// <summary>
        /// Starts the first catalog load without waiting for it to finish.
        /// </summary>
        public void Start()
        {
            RefreshCatalogAsync();
        }

        public Exception LoadException
        {
            get { return _loadException; }

            set { Set(ref _loadException, value); }
        }

        /// <summary>
        /// Fire-and-forget: the task is not returned, so callers learn the outcome only through the
        /// events and properties. An exception from LoadCatalog is not rethrown; the continuation
        /// turns it into LoadException and CatalogLoadFailed.
        /// </summary>
        internal void RefreshCatalogAsync()
        {
            Task.Run(() =>
            {
                // Clear the previous error and set the loading flag before announcing
                // CatalogLoading, so handlers see the new state.
                LoadException = null;
                IsLoading = true;

                CatalogLoading?.Invoke(this, EventArgs.Empty);

                LoadCatalog();
            })
            .ContinueWith(t =>
            {
                // Runs whether the load succeeded or threw. IsLoaded becomes true even after a
                // failure, so it means an attempt finished, not that a catalog exists. Catalog
                // keeps its previous value when loading fails.
                IsLoading = false;
                IsLoaded = true;

                if (t.Exception != null)
                {
                    // The task wraps the thrown exception in an AggregateException; its inner
                    // exception is the one LoadCatalog threw.
                    LoadException = t.Exception.InnerException;
                    CatalogLoadFailed?.Invoke(this, new ExceptionEventArgs(LoadException));
                }
                else
                {
                    CatalogLoaded?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public bool IsLoading
        {
            get { return _isLoading; }

            private set { Set(ref _isLoading, value); }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }

            private set { Set(ref _isLoaded, value); }
        }

        /// <summary>
        /// Any exception thrown here, for example while fetching or parsing a document, ends the
        /// load and is reported by the continuation in RefreshCatalogAsync.
        /// </summary>
        private void LoadCatalog()
        {
            // Load all product definitions in
            // the latest products.xml
            var catalogProducts = ProductsDocument.Load().Xml.Root.Elements("Product")
                .Select(productElement => new CatalogProduct(productElement))
                .ToList();

            // Next, ask Windows which of these catalog
            // products are actually installed and filter
            // them to those that are
            var upgradeCodes = catalogProducts.Select(catalogProduct => catalogProduct.MsiUpgradeCode).Distinct().ToList();

            // Yields at most one installed product per upgrade code: the first related product
            // Windows Installer reports.
            var installedProducts = _installedProductsService.GetInstalledProducts(upgradeCodes).ToList();

            var catalogProductsByInstalledProduct = new System.Collections.Generic.Dictionary<InstalledProduct, CatalogProduct>();

            foreach (var installedProduct in installedProducts)
            {
                // Pick the first catalog entry with the same upgrade code whose range holds the
                // installed version, with MinimumVersion inclusive and MaximumVersion exclusive.
                // For example, a range of 2.0 to 3.0 matches installed 2.5 but not 3.0. Installed
                // products with no such entry are dropped.
                var matchingCatalogProduct = catalogProducts
                    .Where(cp => cp.MsiUpgradeCode == installedProduct.UpgradeCode)
                    .Where(cp => installedProduct.Version >= cp.MinimumVersion && installedProduct.Version < cp.MaximumVersion)
                    .FirstOrDefault();

                if (matchingCatalogProduct != null)
                {
                    catalogProductsByInstalledProduct.Add(installedProduct, matchingCatalogProduct);
                }
            }

            // Progress counts matched products only. When none match, the loop below never runs
            // and no progress event is raised, so there is no division by zero.
            var totalProductsCount = catalogProductsByInstalledProduct.Count();
            var productNumber = 0;

            var installedProductsWithUpdates = new System.Collections.Generic.List<InstalledProductWithUpdates>();
            foreach (var installedProduct in catalogProductsByInstalledProduct.Keys)
            {
                var catalogProduct = catalogProductsByInstalledProduct[installedProduct];

                if (installedProduct.Version < catalogProduct.MaximumVersion)
                {
                    // Fetch this product's releases file, skip releases that carry a Channels
                    // attribute, and keep only those newer than the installed version, oldest
                    // first. The product is added even if this list ends up empty.
                    var availableReleases = ReleasesDocument.Load(catalogProduct.ReleasesUri).Xml.Root.Elements("Release")
                        .Where(releaseElement => releaseElement.Attribute("Channels") == null)
                        .Select(releaseElement => new Release(releaseElement))
                        .Where(release => release.Version > installedProduct.Version)
                        .OrderBy(release => release.Version)
                        .ToList();

                    var installedProductWithUpdates = new InstalledProductWithUpdates(installedProduct, availableReleases);
                    installedProductsWithUpdates.Add(installedProductWithUpdates);
                }

                // The fraction grows after each product: with 4 matched products the events carry
                // 0.25, 0.5, 0.75 and 1.0. Multiplying by 1.0 forces floating-point division.
                var percentComplete = (++productNumber * 1.0) / totalProductsCount;
                CatalogLoadProgress?.Invoke(this, new CatalogLoadProgressEventArgs(percentComplete));
            }

            // Finally, set the catalog
            Catalog = new Catalog(installedProductsWithUpdates);
        }

        /// <summary>
        /// LoadCatalog sets this only at the end of a successful load, so the change notification
        /// is raised from the worker thread.
        /// </summary>
        public Catalog Catalog
        {
            get { return _catalog; }

            set { Set(ref _catalog, value); }
        }
    }
}
