/*
 * Shows an informational or an error message text.
 */
namespace Garletor.Common.Licensing.NetworkLicenseServer.Utils
{
    internal interface INotificationPresenter
    {
        void ShowInfo(string message);
        void ShowError(string message);
    }
}
