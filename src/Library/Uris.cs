using System;

namespace MainApp.Library
{
    internal static class Uris
    {
        /// <summary>
        /// Read from the CatalogBaseUrl setting each time a document is loaded. Relative document
        /// paths resolve against this base; the trailing slash keeps the last segment ("v2" by
        /// default) part of the base path.
        /// </summary>
        public static Uri BaseUrl => new Uri(Properties.Settings.Default.CatalogBaseUrl);
    }
}
