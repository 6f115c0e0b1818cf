// Stand-in for RocketApp.AppServices.BootstrapperService of the RocketApp library, which can't be had.
using System.Windows;

namespace RocketApp.AppServices
{
    /// <summary>
    /// Creates the bootstrapper and has it start with the application.
    /// </summary>
    public class BootstrapperService<TBootstrapper> : IAppService
        where TBootstrapper : AutomaticBootstrapper, new()
    {
        public void Apply(Application application)
        {
            var bootstrapper = new TBootstrapper();
            application.Startup += bootstrapper.OnStartup;
        }
    }
}
