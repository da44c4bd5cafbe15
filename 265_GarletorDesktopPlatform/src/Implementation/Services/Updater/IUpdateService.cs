using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
    /// <summary>
    /// Looks for a newer version of the application and runs the updater.
    /// </summary>
    public interface IUpdateService : IService
    {
        void CheckForUpdate(UpdateClientParameters parameters);
    }
}
