/*
 * Loads the catalog from the test folder with the versions in TestApp.AllInstalled, then checks
 * the listed products, their updates, the progress reports and that exactly one load event fires.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MainApp.Tests
{
    public class CatalogServiceTests
    {
        [Fact]
        public void LoadListsInstalledProductsInRangeWithTheirNewerPublicReleases()
        {
            var app = new TestApp(TestApp.CatalogUrl, TestApp.AllInstalled);
            var progress = new List<double>();
            var loaded = 0;
            var failed = 0;
            app.CatalogService.CatalogLoadProgress += (sender, e) => progress.Add(e.Progress);
            app.CatalogService.CatalogLoaded += (sender, e) => loaded++;
            app.CatalogService.CatalogLoadFailed += (sender, e) => failed++;

            app.LoadCatalog(app.CatalogService.Start);

            Assert.Null(app.CatalogService.LoadException);
            var products = app.CatalogService.Catalog.InstalledProductsWithUpdates.ToList();
            // BelowMinimum and AtMaximum are installed too but are not among the two.
            Assert.Equal(2, products.Count);
            var inRange = Assert.Single(products, product => product.UpgradeCode == TestApp.InRange);
            // Installed at 1.9, so 1.9.5 and 1.10 are listed, in ascending numeric order.
            Assert.Equal(new[] { "1.9.5", "1.10" }, inRange.Updates.Select(release => release.Version.ToString()));
            // A product with no newer release is still listed, with an empty Updates.
            Assert.Empty(Assert.Single(products, product => product.UpgradeCode == TestApp.NoNewerRelease).Updates);
            // Progress is reported twice: halfway, then at completion.
            Assert.Equal(new[] { 0.5, 1.0 }, progress);
            Assert.Equal(1, loaded);
            Assert.Equal(0, failed);
        }
    }
}
