/*
 * Backs the licensing pages by holding the provider, the license it last gave and the form
 * configuration, and by answering help, server lookup and feature requests. A server lookup is
 * only a DNS resolve of the name, and its failure is logged and turned into a localized message
 * rather than thrown. RefreshLicense replaces the held license, so ProductLicense always reflects
 * the latest call, and LicenseManagerView reads it to build its status page.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// Serves the licensing UI: holds the provider and the license it gave, and answers the pages'
    /// requests.
    /// </summary>
    public class LicenseManager : ILicenseManager
    {
        private readonly ILicensingProvider _licensingProvider;
        private readonly IMessageBox _messageBox;
        private readonly ILogger<LicenseManager> _log;

        public LicenseManager(ILicensingProvider licensingProvider, IProductLicense productLicense, LicensingFormConfiguration configuration,
            bool enableServerLicensing, IMessageBox messageBox, ILoggerFactory loggerFactory)
        {
            _licensingProvider = licensingProvider;
            ProductLicense = productLicense;
            Configuration = configuration;
            EnableServerLicensing = enableServerLicensing;
            _messageBox = messageBox;
            _log = loggerFactory.CreateLogger<LicenseManager>();
        }

        public IProductLicense ProductLicense { get; private set; }

        public LicensingFormConfiguration Configuration { get; }

        public bool EnableServerLicensing { get; }

        public void ShowContextHelp(LicensingHelpIDs helpId)
        {
            // With no ShowHelp callback set, a help request is ignored.
            Configuration.ShowHelp?.Invoke(helpId);
        }

        public bool ServerExists(string serverName, out string error)
        {
            error = null;
            try
            {
                // Only whether the name resolves is tested; the resolved entry is discarded and no
                // license service is contacted.
                Dns.GetHostEntry(serverName);
                return true;
            }
            catch (Exception ex) when (ex is SocketException || ex is ArgumentException)
            {
                // Only socket and argument failures become false, and a null name raises
                // ArgumentNullException, an ArgumentException, so it lands here too; other
                // exceptions propagate to the caller.
                _log.LogWarning(ex, "License server {0} not found", serverName);
                error = string.Format(StringResources.LicenseServer_NotFound, serverName);
                return false;
            }
        }

        public IEnumerable<string> GetFeaturesAvailableOnServer()
        {
            return _licensingProvider.GetFeaturesAvailableOnServer();
        }

        /// <summary>
        /// Asks the provider for the license again, as it stands after a change of configuration.
        /// </summary>
        public IProductLicense RefreshLicense()
        {
            // Overwrites the held license even when the provider now returns null.
            ProductLicense = _licensingProvider.GetProductLicense();
            return ProductLicense;
        }
    }
}
