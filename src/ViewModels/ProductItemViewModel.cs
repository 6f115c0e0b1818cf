/*
 * Presents one installed product with updates as a list tile. Its releases become UpdatesViewModel
 * items sorted newest version first, and the tile name comes from the newest release, falling back
 * to the installed display name. Selecting the tile shows update details only when updates exist.
 * StartDownload opens the last release in the product's original Updates order, and only for an
 * absolute http or https address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Caliburn.Micro;
using MainApp.Library;
using MainApp.Models;

namespace MainApp.ViewModels
{
    class ProductItemViewModel : Screen
    {
        private InstalledProductWithUpdates _installedProduct;

        private TileImageSource _tileImageSource;

        private bool _isSelected;

        private bool _isShowingUpdateDetails;

        public ProductItemViewModel(InstalledProductWithUpdates installedProduct, ProductsGroupViewModel group)
        {
            _installedProduct = installedProduct;
            Group = group;
            // ToList makes the sort eager, so each release's view model is created once and reused
            // on every read.
            Updates = _installedProduct.Updates.OrderByDescending(update => update.Version).Select(update => new UpdatesViewModel(update)).ToList();
        }

        public string ProductName
        {
            get { return Updates.FirstOrDefault()?.ReleaseName ?? _installedProduct.DisplayName; }
        }

        public string ProductDetails
        {
            get
            {
                // With no updates this gives, for example, "Version 1.2". Otherwise it is replaced
                // by the last listed release's version and its local short date.
                var details = $"Version {_installedProduct.Version}";

                if (_installedProduct.Updates.Any())
                {
                    var lastUpdate = _installedProduct.Updates.Last();
                    details = $"{lastUpdate.Version} - released {lastUpdate.Date.ToLocalTime().ToShortDateString()}";
                }

                return details;
            }
        }

        /// <summary>
        /// The icon is converted on first read and cached. EnsureInitialized throws if the
        /// conversion returns null.
        /// </summary>
        public TileImageSource TileImageSource => LazyInitializer.EnsureInitialized(ref _tileImageSource, () => IconHelper.ToImageSource(_installedProduct.IconPath));

        public string SortValue => ProductName;

        public ProductsGroupViewModel Group { get; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Set returns true only when the value actually changed, so repeating the same
                // selection does not recompute the details flag.
                if (Set(ref _isSelected, value))
                {
                    IsShowingUpdateDetails = IsSelected && AnyUpdates;
                }
            }
        }

        public bool AnyUpdates => _installedProduct.Updates.Any();

        public bool IsShowingUpdateDetails
        {
            get { return _isShowingUpdateDetails; }
            private set { Set(ref _isShowingUpdateDetails, value); }
        }

        public IEnumerable<UpdatesViewModel> Updates { get; }

        public void StartDownload()
        {
            var latestRelease = _installedProduct.Updates.Last();

            Uri downloadUri;
            // Null, relative or non-web addresses, such as a file: URI, return silently, so only
            // http or https addresses are launched.
            if (!Uri.TryCreate(latestRelease.DownloadUrl, UriKind.Absolute, out downloadUri) ||
                (downloadUri.Scheme != Uri.UriSchemeHttp && downloadUri.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }

            try
            {
                // Launch failures are swallowed, and any returned Process is disposed at once
                // because it is never needed.
                Process.Start(downloadUri.AbsoluteUri)?.Dispose();
            }
            catch { }
        }
    }
}
