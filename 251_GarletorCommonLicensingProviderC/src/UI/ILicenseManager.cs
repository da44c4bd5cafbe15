using System.Collections.Generic;

namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// What the licensing pages ask of the license manager.
    /// </summary>
    public interface ILicenseManager
    {
        void ShowContextHelp(LicensingHelpIDs helpId);

        /// <summary>
        /// True when the server name is known on the network; otherwise error says why.
        /// </summary>
        bool ServerExists(string serverName, out string error);

        IEnumerable<string> GetFeaturesAvailableOnServer();
    }
}
