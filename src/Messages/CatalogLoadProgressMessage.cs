/*
 * Aggregator message carrying catalog-load progress as the fraction computed by CatalogService.
 */
namespace MainApp.Messages
{
    internal class CatalogLoadProgressMessage
    {
        public CatalogLoadProgressMessage(double progress)
        {
            Progress = progress;
        }

        public double Progress { get; }
    }
}
