/*
 * Extends an installed product with its available releases, copying the base values through the
 * protected copy constructor.
 */
using System.Collections.Generic;

namespace MainApp.Models
{
    class InstalledProductWithUpdates : InstalledProduct
    {
        public InstalledProductWithUpdates(InstalledProduct installedProduct, IEnumerable<Release> updates)
            : base(installedProduct)
        {
            Updates = updates;
        }

        public IEnumerable<Release> Updates { get; }
    }
}
