/*
 * Aggregator message published when a catalog load fails, carrying the exception from that load.
 */
using System;

namespace MainApp.Messages
{
    internal class CatalogLoadFailedMessage
    {
        public CatalogLoadFailedMessage(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
