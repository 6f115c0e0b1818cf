// Stand-in for RocketApp.AppServices.TestCultureService of the RocketApp library, which can't be had.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;

namespace RocketApp.AppServices
{
    /// <summary>
    /// With /culture:NAME on the command line the program runs in culture NAME, on this thread and on
    /// every new one; without it nothing changes.
    /// </summary>
    public class TestCultureService : IAppService
    {
        private const string CultureSwitch = "/culture:";

        public void Apply(Application application)
        {
            var name = Environment.GetCommandLineArgs()
                .Where(arg => arg.StartsWith(CultureSwitch, StringComparison.OrdinalIgnoreCase))
                .Select(arg => arg.Substring(CultureSwitch.Length))
                .LastOrDefault();

            if (name != null)
            {
                var culture = CultureInfo.GetCultureInfo(name);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
            }
        }
    }
}
