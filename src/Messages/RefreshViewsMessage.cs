/*
 * Empty message sent by the RefreshViews command to ask subscribers to refresh.
 */
using RocketApp.Attributes;

namespace MainApp.Messages
{
    [PerRequest]
    internal class RefreshViewsMessage
    {
        public RefreshViewsMessage()
        {
        }
    }
}
