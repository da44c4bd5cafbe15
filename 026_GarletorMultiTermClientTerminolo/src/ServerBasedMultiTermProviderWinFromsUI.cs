/*
 * Supplies the Windows Forms side of the server-based termbase provider. Type name and description
 * come from plugin resources, URI support is decided by the provider class, and browsing opens a
 * termbase selector restricted to server connections. It implements only
 * ITerminologyProviderWinFormsUI, so unlike the file-based counterpart it offers no create path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// This is a user interface wrapper that is loaded by the object factory 
    /// along with the server-based termbase provider.
    /// </summary>
    [TerminologyProviderWinFormsUI(Id = "ServerBasedMultiTermProviderWinFromsUI", Name = "ServerBasedMultiTermProvider_TypeName", Description = "ServerBasedMultiTermProvider_TypeDescription")]
    public class ServerBasedMultiTermProviderWinFromsUI: ITerminologyProviderWinFormsUI
    {
        #region ITerminologyProviderUserInterface Members

        public string TypeName
        {
            get { return PluginResources.ServerBasedMultiTermProvider_TypeName; }
        }

        public string TypeDescription
        {
            get { return PluginResources.ServerBasedMultiTermProvider_TypeDescription; }
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return ServerBasedMultiTermTerminologyProvider.SupportsUri(terminologyProviderUri);
        }

        public ITerminologyProvider[] Browse(IWin32Window owner)
        {
            // The selector is given an empty string list. Local connections are switched off and
            // remote ones on, so only termbases on a server can be picked.
            var dialog = new TermbaseSelector(new List<string>());
            dialog.DisableRemoteConnections = false;
            dialog.DisableLocalConnections = true;
            // Termbases are returned only when the dialog closes with OK and the server info
            // carries a business server connection; a cancel, or a missing server info or
            // connection, gives null.
            if (dialog.ShowDialog(owner) == DialogResult.OK &&
                dialog.ServerInfo?.BusinessServerConnection != null)
            {
                return dialog.SelectedTermbases.ToArray();
            }
            return null;
        }

        /// <summary>
        /// return the display info for the terminology provider
        /// </summary>
        /// <param name="terminologyProviderUri">terminology provider uri</param>
        /// <returns>display info</returns>
        public TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri)
        {
            // Always returns null; no display info is built for server-based termbases.
            return null;
        }

        #endregion
    }
}
