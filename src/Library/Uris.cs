using System;

namespace MainApp.Library
{
    internal static class Uris
    {
        /// <summary>
        /// Relative document paths resolve against this base; the trailing slash keeps "v2" part of
        /// the base path.
        /// </summary>
        public static readonly Uri BaseUrl = new Uri("https://productcatalog.updates.example/windows/v2/");
    }
}
