/*
 * Downloads and parses products.xml from the configured catalog base URL. Load blocks until the
 * whole document is fetched and throws on network or XML errors.
 */
using System;
using System.Xml.Linq;

namespace MainApp.Library
{
    internal class ProductsDocument
    {
        private ProductsDocument(XDocument xml)
        {
            Xml = xml;
        }

        public XDocument Xml { get; }

        public static ProductsDocument Load()
        {
            Uri productCatalogUri = new Uri(Uris.BaseUrl, "products.xml");
            return new ProductsDocument(XDocument.Load(productCatalogUri.AbsoluteUri));
        }
    }
}
