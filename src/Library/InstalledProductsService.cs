/*
 * Queries Windows Installer through its COM automation object to find which of the given upgrade
 * codes have an installed product. For each code it takes the first related product code the
 * installer lists, reads that product's VersionString, and builds an InstalledProduct from them.
 * Codes with no related product are skipped. One installer object serves the whole query and is
 * released when it ends.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WindowsInstaller;
using MainApp.Models;
using RocketApp.Attributes;

namespace MainApp.Library
{
    [Singleton]
    internal class InstalledProductsService
    {
        /// <summary>
        /// Returns an empty list when no codes are given. Results follow the input order, with at
        /// most one per code.
        /// </summary>
        internal virtual IEnumerable<InstalledProduct> GetInstalledProducts(IEnumerable<System.Guid> upgradeCodes)
        {
            var installedProducts = new List<InstalledProduct>();

            // The installer is created from its ProgID at run time and cast to the dispatch
            // interface declared in WindowsInstaller.
            var installer = (Installer)Activator.CreateInstance(Type.GetTypeFromProgID("WindowsInstaller.Installer"));

            try
            {
                foreach (var upgradeCode in upgradeCodes)
                {
                    InstalledProduct installedProduct;
                    if (TryGetInstalledProduct(installer, upgradeCode, out installedProduct))
                    {
                        installedProducts.Add(installedProduct);
                    }
                }
            }
            finally
            {
                // Releases the COM object even if a query throws, instead of leaving it until the
                // runtime wrapper is finalized.
                Marshal.FinalReleaseComObject(installer);
            }

            return installedProducts;
        }

        private bool TryGetInstalledProduct(Installer installer, System.Guid upgradeCode, out InstalledProduct installedProduct)
        {
            // RelatedProducts expects the braced GUID form with uppercase hex digits; the "B" format
            // gives lowercase ones.
            var upgradeCodeString = upgradeCode.ToString("B").ToUpperInvariant();
            var relatedProducts = installer.get_RelatedProducts(upgradeCodeString);

            if (relatedProducts.Count > 0)
            {
                // When several products share the upgrade code, only the first one listed is used.
                var productCode = relatedProducts[0];
                // ProductInfo lookup of the product's VersionString property.
                var displayVersion = installer[productCode, "VersionString"];

                installedProduct = new InstalledProduct(installer, upgradeCodeString, productCode, displayVersion);
                return true;
            }

            installedProduct = null;
            return false;
        }
    }
}
