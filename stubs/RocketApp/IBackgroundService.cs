// Stand-in for RocketApp.IBackgroundService of the RocketApp library, which can't be had.
namespace RocketApp
{
    /// <summary>
    /// A service that the bootstrapper starts once the container is ready.
    /// </summary>
    public interface IBackgroundService
    {
        void Start();
    }
}
