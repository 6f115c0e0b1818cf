// Stand-in for RocketApp.AppServices of the RocketApp library, which can't be had.
using System.Windows;

namespace RocketApp.AppServices
{
    /// <summary>
    /// A service that sets up part of the application as it starts.
    /// </summary>
    public interface IAppService
    {
        void Apply(Application application);
    }

    public static class AppServiceExtensions
    {
        /// <summary>
        /// Applies each service in the order given.
        /// </summary>
        public static void ApplyServices(this Application application, params IAppService[] services)
        {
            foreach (var service in services)
            {
                service.Apply(application);
            }
        }
    }
}
