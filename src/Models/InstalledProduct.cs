/*
 * Describes one installed Windows Installer product. The codes and the version are parsed from
 * strings, and the display name and icon path are read from the installer by product code.
 * Equality and hashing use only the product code and the version, so the same product at two
 * versions counts as two products. The protected copy constructor lets derived types reuse an
 * existing instance's values without querying the installer again.
 */
using System;
using WindowsInstaller;

namespace MainApp.Models
{
    class InstalledProduct
    {
        public InstalledProduct(Installer installer, string upgradeCode, string productCode, string versionString)
        {
            // Guid.Parse throws when either code is not a valid GUID string, so construction fails
            // before anything is read from the installer.
            UpgradeCode = Guid.Parse(upgradeCode);
            ProductCode = Guid.Parse(productCode);
            Version = Models.Version.Parse(versionString);
            DisplayName = installer[productCode, "ProductName"];
            IconPath = installer[productCode, "ProductIcon"];
        }

        protected InstalledProduct(InstalledProduct other)
        {
            UpgradeCode = other.UpgradeCode;
            ProductCode = other.ProductCode;
            Version = other.Version;
            DisplayName = other.DisplayName;
            IconPath = other.IconPath;
        }

        public Guid UpgradeCode { get; }

        public Guid ProductCode { get; }

        public string DisplayName { get; }

        public Version Version { get; }

        public string IconPath { get; }

        public override string ToString()
        {
            return $"{DisplayName} ({Version})";
        }

        public override int GetHashCode()
        {
            return ProductCode.GetHashCode() ^ Version.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var product = obj as InstalledProduct;

            if (product == null) return false;
            if (!ProductCode.Equals(product.ProductCode)) return false;
            if (!Version.Equals(product.Version)) return false;

            return true;
        }
    }
}
