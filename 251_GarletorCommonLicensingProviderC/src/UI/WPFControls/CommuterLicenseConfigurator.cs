using System;
using System.Diagnostics;
using System.IO;

namespace Garletor.Common.Licensing.Provider.Core.UI.WPFControls
{
    /// <summary>
    /// Opens the licensing system's commuter license tool, which checks a license out of the license
    /// server for use away from it, and says so when the tool is not installed beside the program.
    /// </summary>
    internal class CommuterLicenseConfigurator
    {
        private const string CommuterToolFileName = "WCommute.exe";

        private readonly ILicensingProviderConfiguration _configuration;
        private readonly IMessageBox _messageBox;

        public CommuterLicenseConfigurator(ILicensingProviderConfiguration configuration, IMessageBox messageBox)
        {
            _configuration = configuration;
            _messageBox = messageBox;
        }

        public void ExecuteCommand()
        {
            var toolPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommuterToolFileName);
            if (!File.Exists(toolPath))
            {
                _messageBox.ShowError(string.Format(StringResources.CommuterLicense_ToolNotFound, toolPath),
                    StringResources.LicenseServerEditionsControl_CommuterConfigTitle);
                return;
            }

            Process.Start(new ProcessStartInfo(toolPath) { UseShellExecute = true });
        }
    }
}
