/*
 * Supplies the Windows Forms side of the file-based termbase provider. Type name and description
 * come from plugin resources, and URI support is decided by the provider class. Browsing opens
 * termbase files, and creating runs a termbase-creation dialog. Both paths resolve the chosen
 * termbase by URI through the shared TerminologyProviderManager instance, so they return whatever
 * provider object that manager holds for the URI rather than building one here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// This is a user interface wrapper that is loaded by the object factory 
    /// along with the file-based termbase provider.
    /// </summary>
    [TerminologyProviderWinFormsUI(Id = "FileBasedMultiTermProviderWinFromsUI", Name = "FileBasedMultitermProvider_TypeName", Description = "FileBasedMultitermProvider_TypeDescription")]
    public class FileBasedMultiTermProviderWinFromsUI : ITerminologyProviderWinFormsUIWithCreate
    {

        #region ITerminologyProviderUserInterface Members

        public string TypeName
        {
            get { return PluginResources.FileBasedMultitermProvider_TypeName; }
        }

        public string TypeDescription
        {
            get { return PluginResources.FileBasedMultitermProvider_TypeDescription; }
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return FileBasedMultiTermTerminologyProvider.SupportsUri(terminologyProviderUri);
        }

        public ITerminologyProvider[] Browse(IWin32Window owner)
        {
            // When the opener returns null, Browse also returns null instead of an empty array.
            var tbs = TerminologyProvidersUI.TerminologyFilesOpener.OpenTerminologyFiles(owner, GlobalServices.MessageService, new UIHelper());
            if (tbs != null)
            {
                var lstTermProviders = new List<ITerminologyProvider>();
                foreach (var termProvider in tbs)
                {
                    // Each opened termbase is looked up again by its URI. Any entry the manager
                    // resolves to something other than a file-based provider, including null,
                    // fails the pattern and is dropped, so the array can be shorter than the
                    // opened list.
                    if (TerminologyProviderManager.Instance.GetTerminologyProvider(termProvider.Uri) is
                        FileBasedMultiTermTerminologyProvider tbProvider)
                    {
                        lstTermProviders.Add(tbProvider);
                    }
                }
                return lstTermProviders.ToArray();
            }
            return null;
        }

        /// <summary>
        /// return the dispaly info for the terminology provider
        /// </summary>
        /// <param name="terminologyProviderUri">terminology provider uri</param>
        /// <returns>display info</returns>
        public TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri)
        {
            // Always returns null; no display info is built for file-based termbases.
            return null;
        }

        #endregion

        public ITerminologyProvider Create()
        {
            var multitermDialog = new TermbaseCreator();
            string termbaseLocation = multitermDialog.CreateTermbase();

            // A null location from the creator ends creation with a null provider and no lookup.
            if (termbaseLocation == null) return null;
            var termbaseUri = new Uri(@"sdltb.file:///" + termbaseLocation);
            var termbaseProvider = TerminologyProviderManager.Instance.GetTerminologyProvider(termbaseUri)
                as FileBasedMultiTermTerminologyProvider;
            // Initialize runs only when the manager returned a file-based provider; otherwise the
            // method returns null.
            termbaseProvider?.Initialize();

            return termbaseProvider;
        }
    }
}
