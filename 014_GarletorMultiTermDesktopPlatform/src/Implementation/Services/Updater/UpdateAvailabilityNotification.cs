/*
 * Carries the result of an update check, treating a null UpdateInfo as no update available and
 * otherwise exposing it unchanged.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater
{
    public class UpdateAvailabilityNotification
    {
        private readonly UpdateInfo _updateInfo;
        public UpdateAvailabilityNotification(UpdateInfo updateInfo)
        {
            _updateInfo = updateInfo;
        }

        public bool IsUpdateAvailable
        {
            get { return _updateInfo != null; }
        }

        public UpdateInfo UpdateInformation
        {
            get { return _updateInfo; }
        }
    }
}
