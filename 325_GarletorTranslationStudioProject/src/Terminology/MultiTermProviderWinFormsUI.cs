/*
 * Supplies the WinForms UI for MultiTerm terminology providers: an abstract base declares the
 * members subclasses must supply, and the file-based subclass, marked with the provider UI
 * attribute, reports its type texts, reports no editing support and defers URI checks to the
 * file-based provider. Browsing lets the user pick terminology files and turns each one into a
 * provider through the shared manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
	internal abstract class AbstractMultiTermProviderWinFormsUI : ITerminologyProviderWinFormsUI
	{
		public abstract string TypeName { get; }

		public abstract string TypeDescription { get; }

		public abstract bool SupportsEditing { get; }

		public abstract bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

		public abstract ITerminologyProvider[] Browse(IWin32Window owner, ITerminologyProviderCredentialStore credentialStore);

		public bool Edit(IWin32Window owner, ITerminologyProvider terminologyProvider)
		{
			throw new NotImplementedException();
		}

		public TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri)
		{
			throw new NotImplementedException();
		}
	}

	[TerminologyProviderWinFormsUI]
	internal class FileBasedMultiTermProviderWinFromsUI : AbstractMultiTermProviderWinFormsUI
	{
        public override string TypeName
        {
            get { return StringResources.FileBasedMultitermProvider_TypeName; }
        }

        public override string TypeDescription
        {
            get { return StringResources.FileBasedMultitermProvider_TypeDescription; }
        }

        public override bool SupportsEditing
        {
            get { return false; }
        }

        public override bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
		{
			// URI support is decided by the file-based provider class, so this UI and that
			// provider accept the same URIs.
			return FileBasedMultiTermTerminologyProvider.SupportsUri(terminologyProviderUri);
        }

        public override ITerminologyProvider[] Browse(IWin32Window owner, ITerminologyProviderCredentialStore credentialStore)
		{
			// A null from the file picker is passed on as a null result rather than an empty
			// array.
			var terminologyFiles = CommonPaths.OpenTerminologyFiles(owner);

			if (terminologyFiles != null)
			{
                var result = new List<ITerminologyProvider>();

                foreach (var terminologyFile in terminologyFiles)
				{
                    // Only results the manager returns as file-based providers are kept; any other
                    // type or null is skipped, so the array can be shorter than the file list, or
                    // even empty.
                    var terminologyProvider =
                        TerminologyProviderManager.Instance.GetTerminologyProvider(terminologyFile.Uri) as FileBasedMultiTermTerminologyProvider;

					if (terminologyProvider != null)
					{
						result.Add(terminologyProvider);
					}
				}

                return result.ToArray();
			}

			return null;
		}
	}
}
