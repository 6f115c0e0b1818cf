/*
 * Empty message published on the UI thread when a background check finds products with updates.
 */
namespace MainApp.Messages
{
    internal class FoundUpdatesInBackgroundMessage
    {
        public FoundUpdatesInBackgroundMessage()
        {
        }
    }
}
