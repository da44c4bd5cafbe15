using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Looks for a newer version of the application and runs the updater.
    /// </summary>
    public interface IUpdateService : IService
    {
        void CheckForUpdate(UpdateClientParameters parameters);

        /// <summary>
        /// The check made when the application starts, if the settings allow it.
        /// </summary>
        void AutomaticUpdateCheck();
    }
}
