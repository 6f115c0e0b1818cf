/*
 * Builds the product tiles for a loaded catalog, placing every product with updates into a single
 * group with sort value 0. The group heading states the count with singular or plural wording. An
 * empty catalog leaves Products as an empty array.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using MainApp.Models;

namespace MainApp.ViewModels
{
    class ProductListViewModel : Screen
    {
        private readonly Catalog _catalog;

        public ProductListViewModel(Catalog catalog)
        {
            _catalog = catalog;
            Products = new ProductItemViewModel[0];

            if (catalog.InstalledProductsWithUpdates.Count() > 0)
            {
                var productWithUpdatesCount = catalog.InstalledProductsWithUpdates.Count();
                // For example, one product gives "1 update is available", and 1200 products give
                // "1,200 updates are available" under comma-grouping cultures, because of N0.
                var updateNameFormat = productWithUpdatesCount == 1 ? "{0:N0} update is available" : "{0:N0} updates are available";

                var productsWithUpdatesGroup = new ProductsGroupViewModel(string.Format(updateNameFormat, productWithUpdatesCount), 0);
                var productsWithUpdates = catalog.InstalledProductsWithUpdates
                    .Select(product => new ProductItemViewModel(product, productsWithUpdatesGroup))
                    .ToList();
                Products = Products.Concat(productsWithUpdates).ToList();
            }
        }

        public IEnumerable<ProductItemViewModel> Products { get; }
    }
}
