// Stand-in for RocketApp.BackgroundServices of the RocketApp library, which can't be had.
using System.Collections.Generic;
using Caliburn.Micro;

namespace RocketApp
{
    /// <summary>
    /// The services that the bootstrapper starts, in the order they were added.
    /// </summary>
    public class BackgroundServices
    {
        private readonly List<IBackgroundService> _services = new List<IBackgroundService>();

        /// <summary>
        /// Takes the service's instance from the container and keeps it.
        /// </summary>
        public BackgroundServices Add<T>() where T : IBackgroundService
        {
            _services.Add(IoC.Get<T>());
            return this;
        }

        public void Start()
        {
            foreach (var service in _services)
            {
                service.Start();
            }
        }
    }
}
