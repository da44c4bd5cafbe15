/*
 * Shows error and information messages as modal message boxes with the shared license manager
 * caption; errors use the warning icon.
 */
using System.Windows;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Utils
{
	internal class LicenseServerNotificationPresenter : INotificationPresenter
	{
		public void ShowError(string message)
		{
			MessageBox.Show(message, StringResources.LicenseManager_Dialogs_Caption, MessageBoxButton.OK, MessageBoxImage.Warning);
		}

		public void ShowInfo(string message)
		{
			MessageBox.Show(message, StringResources.LicenseManager_Dialogs_Caption, MessageBoxButton.OK, MessageBoxImage.Information);
		}
	}
}
