/*
 * Empty aggregator message published after a catalog load completes successfully.
 */
namespace MainApp.Messages
{
    internal class CatalogLoadedMessage
    {
        public CatalogLoadedMessage()
        {
        }
    }
}
