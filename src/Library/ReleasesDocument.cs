/*
 * Fetches and parses a product's releases file, resolving its path relative to the configured
 * catalog base URL. A path that is already absolute replaces the base.
 */
using System;
using System.Xml.Linq;

namespace MainApp.Library
{
    internal class ReleasesDocument
    {
        public ReleasesDocument(XDocument xml)
        {
            Xml = xml;
        }

        public XDocument Xml { get; }

        internal static ReleasesDocument Load(string relativePath)
        {
            var releasesUri = new Uri(Uris.BaseUrl, relativePath);
            return new ReleasesDocument(XDocument.Load(releasesUri.AbsoluteUri, LoadOptions.None));
        }
    }
}
