/*
 * Empty aggregator message published when a catalog load begins.
 */
namespace MainApp.Messages
{
    internal class CatalogLoadingMessage
    {
        public CatalogLoadingMessage()
        {
        }
    }
}
