/*
 * Lets a public WinForms terminology viewer be used through the internal viewer interface.
 * Properties and commands forward to the wrapped viewer. Entries are converted between the
 * internal and public forms on every crossing, and the provider is converted to its public form in
 * Initialize. Source and target strings and culture codes pass through unchanged.
 */
using System;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.TranslationResourcesApi.TB.ApiAdapters.Public;
using MideLix.API.TranslationResources.Terminology;
using ITerminologyProviderViewerWinFormsUI = Garletor.TranslationResourcesApi.TB.ITerminologyProviderViewerWinFormsUI;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    internal class TerminologyProviderViewerWinFormsUIAdapter : ITerminologyProviderViewerWinFormsUI
    {
        private readonly MideLix.API.TranslationResources.Terminology.ITerminologyProviderViewerWinFormsUI _terminologyProviderViewerWinFormsUI;

        public TerminologyProviderViewerWinFormsUIAdapter(MideLix.API.TranslationResources.Terminology.ITerminologyProviderViewerWinFormsUI terminologyProviderViewerWinFormsUI)
        {
            _terminologyProviderViewerWinFormsUI = terminologyProviderViewerWinFormsUI;
		}

        public bool CanAddTerm
        {
            get { return _terminologyProviderViewerWinFormsUI.CanAddTerm; }
        }

        public bool IsEditing
        {
            get { return _terminologyProviderViewerWinFormsUI.IsEditing; }
        }

        public IInternalUIControl Control
        {
            // Builds a new InternalUIControlAdapter on every read, so each read returns a
            // different wrapper around the same view.
            get { return new InternalUIControlAdapter(_terminologyProviderViewerWinFormsUI.Control); }
        }

        public bool Initialized
        {
            get { return _terminologyProviderViewerWinFormsUI.Initialized; }
        }

        public Entry SelectedTerm
        {
            // Converted on each read; a null selection comes back as null.
            get { return _terminologyProviderViewerWinFormsUI.SelectedTerm.ToInternalEntry(); }
			// The internal entry is converted to its public form before it is assigned.
			set { _terminologyProviderViewerWinFormsUI.SelectedTerm = value.ToPublicEntry(); }
        }

		public event EventHandler TermChanged;

		public event EventHandler<EntryEventArgs> SelectedTermChanged;

		public void AddAndEditTerm(Entry term, string source, string target)
        {
            // Only the entry is converted; the source and target text are passed as given.
            _terminologyProviderViewerWinFormsUI.AddAndEditTerm(term.ToPublicEntry(), source, target);
        }

        public void AddTerm(string source, string target)
        {
            _terminologyProviderViewerWinFormsUI.AddTerm(source, target);
        }

        public void CancelTerm()
        {
            _terminologyProviderViewerWinFormsUI.CancelTerm();
        }

        public void EditTerm(Entry term)
        {
            // The entry is converted to its public form before editing.
            _terminologyProviderViewerWinFormsUI.EditTerm(term.ToPublicEntry());
        }

        public void Initialize(ITerminologyProvider terminologyProvider, CultureCode source, CultureCode target)
        {
            // The internal provider is converted to the public provider type that the viewer works
            // with.
            _terminologyProviderViewerWinFormsUI.Initialize(terminologyProvider.ToPublicTerminologyProvider(), source, target);
        }

        public void JumpToTerm(Entry entry)
        {
            // The entry is converted to its public form so the viewer can locate it.
            _terminologyProviderViewerWinFormsUI.JumpToTerm(entry.ToPublicEntry());
        }

        public void Release()
        {
            // Release and SaveTerm forward with no conversion.
            _terminologyProviderViewerWinFormsUI.Release();
        }

        public void SaveTerm()
        {
            _terminologyProviderViewerWinFormsUI.SaveTerm();
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return _terminologyProviderViewerWinFormsUI.SupportsTerminologyProviderUri(terminologyProviderUri);
        }


	}
}
