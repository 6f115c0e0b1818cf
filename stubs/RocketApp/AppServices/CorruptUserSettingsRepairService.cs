// Stand-in for RocketApp.AppServices.CorruptUserSettingsRepairService of the RocketApp library, which
// can't be had.
using System.Configuration;
using System.IO;
using System.Windows;

namespace RocketApp.AppServices
{
    /// <summary>
    /// Loads the settings before anything else reads them; when the user's settings file is corrupt,
    /// deletes it and reloads, so the program starts on the defaults instead of failing.
    /// </summary>
    public class CorruptUserSettingsRepairService : IAppService
    {
        private readonly ApplicationSettingsBase _settings;

        public CorruptUserSettingsRepairService(ApplicationSettingsBase settings)
        {
            _settings = settings;
        }

        public void Apply(Application application)
        {
            try
            {
                foreach (SettingsProperty property in _settings.Properties)
                {
                    _ = _settings[property.Name];
                }
            }
            catch (ConfigurationErrorsException exception)
            {
                var fileName = exception.Filename ?? (exception.InnerException as ConfigurationErrorsException)?.Filename;
                if (fileName == null)
                {
                    throw;
                }

                File.Delete(fileName);
                _settings.Reload();
            }
        }
    }
}
