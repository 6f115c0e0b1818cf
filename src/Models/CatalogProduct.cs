/*
 * Builds a catalog product from the attributes of one XML element and gives it value equality over
 * the upgrade code and both version bounds. The releases address is kept but plays no part in
 * equality, hashing or ToString.
 */
using System;
using System.Xml.Linq;

namespace MainApp.Models
{
    class CatalogProduct
    {
        /// <summary>
        /// Every attribute is required: when one is missing, Attribute returns null and reading
        /// Value throws NullReferenceException.
        /// </summary>
        public CatalogProduct(XElement productElement)
        {
            MsiUpgradeCode = Guid.Parse(productElement.Attribute("MsiUpgradeCode").Value);
            MinimumVersion = Version.Parse(productElement.Attribute("MinimumVersion").Value);
            MaximumVersion = Version.Parse(productElement.Attribute("MaximumVersion").Value);
            ReleasesUri = productElement.Attribute("Releases").Value;
        }

        public Guid MsiUpgradeCode { get; }

        public Version MinimumVersion { get; }

        public Version MaximumVersion { get; }

        public string ReleasesUri { get; }

        public override string ToString()
        {
            return $"{MsiUpgradeCode} ({MaximumVersion})";
        }

        public override int GetHashCode()
        {
            // XOR of the same three hashes that Equals compares, so equal products always hash
            // alike.
            return MsiUpgradeCode.GetHashCode() ^ MinimumVersion.GetHashCode() ^ MaximumVersion.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var product = obj as CatalogProduct;

            if (product == null) return false;
            if (!MsiUpgradeCode.Equals(product.MsiUpgradeCode)) return false;
            if (!MinimumVersion.Equals(product.MinimumVersion)) return false;
            if (!MaximumVersion.Equals(product.MaximumVersion)) return false;

            return true;
        }
    }
}
