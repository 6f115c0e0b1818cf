/*
 * Carries a catalog-load progress fraction, computed by CatalogService as products processed
 * divided by total.
 */
using System;

namespace MainApp.Library
{
    internal class CatalogLoadProgressEventArgs : EventArgs
    {
        public CatalogLoadProgressEventArgs(double progress)
        {
            Progress = progress;
        }

        public double Progress { get; }
    }
}
