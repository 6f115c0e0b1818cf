/*
 * Holds the installed products that have updates, storing the sequence exactly as given with no
 * copy or filtering.
 */
using System.Collections.Generic;

namespace MainApp.Models
{
    class Catalog
    {
        public Catalog(IEnumerable<InstalledProductWithUpdates> installedProductsWithUpdates)
        {
            InstalledProductsWithUpdates = installedProductsWithUpdates;
        }

        public IEnumerable<InstalledProductWithUpdates> InstalledProductsWithUpdates { get; }
    }
}
