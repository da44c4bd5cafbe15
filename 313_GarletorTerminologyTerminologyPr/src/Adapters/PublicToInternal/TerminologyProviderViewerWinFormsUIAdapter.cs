/*
 * Presents a public terminology viewer to internal callers. Each member forwards to the wrapped
 * viewer, and entries are converted with ToPublicEntry or ToInternalEntry on the way in and out.
 * The provider given to Initialize is turned back into its public form. The WinForms control is
 * wrapped on first access and cached, and Dispose releases only that wrapper, not the public
 * viewer.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    using Garletor.Core.Globalization;
    using Garletor.Desktop.Platform;
    using Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic;
    using Garletor.TranslationResourcesApi.TB;

    internal sealed class TerminologyProviderViewerWinFormsUIAdapter : ITerminologyProviderViewerWinFormsUI, IDisposable
    {
        private readonly Core.ITerminologyProviderViewerWinFormsUI _publicTerminologyProviderViewerWinFormsUI;
        /// <summary>
        /// Created on the first Control read that finds a non-null public control, then reused
        /// until Dispose.
        /// </summary>
        private WindowsFormsControlAdapter _windowsFormsControlAdapter;

        public TerminologyProviderViewerWinFormsUIAdapter(
            Core.ITerminologyProviderViewerWinFormsUI publicTerminologyProviderViewerWinFormsUI)
        {
            _publicTerminologyProviderViewerWinFormsUI = publicTerminologyProviderViewerWinFormsUI;
            // Both handlers replace the sender with this adapter. They are attached once here, and
            // Dispose does not remove them.
            _publicTerminologyProviderViewerWinFormsUI.TermChanged += (sender, e) => TermChanged?.Invoke(this, e);
            _publicTerminologyProviderViewerWinFormsUI.SelectedTermChanged += (sender, e) => SelectedTermChanged?.Invoke(this, new EntryEventArgs(e.Entry.ToInternalEntry()));
        }

        public bool CanAddTerm => _publicTerminologyProviderViewerWinFormsUI.CanAddTerm;

        public bool IsEditing => _publicTerminologyProviderViewerWinFormsUI.IsEditing;

        public IInternalUIControl Control => GetControl();

        public bool Initialized => _publicTerminologyProviderViewerWinFormsUI.Initialized;

        public Entry SelectedTerm
        {
            get => _publicTerminologyProviderViewerWinFormsUI.SelectedTerm.ToInternalEntry();
            set => _publicTerminologyProviderViewerWinFormsUI.SelectedTerm = value.ToPublicEntry();
        }

        /// <summary>
        /// Both events are forwarded from the public viewer, with this adapter as the sender and
        /// the selected entry converted to the internal form.
        /// </summary>
        public event EventHandler TermChanged;

        public event EventHandler<EntryEventArgs> SelectedTermChanged;

        public void AddAndEditTerm(Entry term, string source, string target)
        {
            _publicTerminologyProviderViewerWinFormsUI.AddAndEditTerm(term.ToPublicEntry(), source, target);
        }

        public void AddTerm(string source, string target)
        {
            _publicTerminologyProviderViewerWinFormsUI.AddTerm(source, target);
        }

        public void CancelTerm()
        {
            _publicTerminologyProviderViewerWinFormsUI.CancelTerm();
        }

        public void EditTerm(Entry term)
        {
            _publicTerminologyProviderViewerWinFormsUI.EditTerm(term.ToPublicEntry());
        }

        public void Initialize(
            ITerminologyProvider terminologyProvider,
            CultureCode source,
            CultureCode target)
        {
            // ToPublicTerminologyProvider unwraps a provider that was itself adapted from a public
            // one, so the viewer gets the original public object instead of a double wrapper.
            _publicTerminologyProviderViewerWinFormsUI.Initialize(terminologyProvider.ToPublicTerminologyProvider(), source, target);
        }

        public void JumpToTerm(Entry entry)
        {
            _publicTerminologyProviderViewerWinFormsUI.JumpToTerm(entry.ToPublicEntry());
        }

        public void Release()
        {
            _publicTerminologyProviderViewerWinFormsUI.Release();
        }

        public void SaveTerm()
        {
            _publicTerminologyProviderViewerWinFormsUI.SaveTerm();
        }

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return _publicTerminologyProviderViewerWinFormsUI.SupportsTerminologyProviderUri(terminologyProviderUri);
        }

        /// <summary>
        /// Disposing does not call Release on the public viewer; the two are separate steps.
        /// </summary>
        public void Dispose()
        {
            _windowsFormsControlAdapter?.Dispose();
        }

        /// <summary>
        /// When the public control is null, null is returned and nothing is cached, so a later read
        /// can still create the wrapper once the control exists. After that, the cached wrapper is
        /// returned even if the public viewer's Control changes.
        /// </summary>
        private IInternalUIControl GetControl()
        {
            if (_publicTerminologyProviderViewerWinFormsUI.Control == null)
            {
                return null;
            }

            return _windowsFormsControlAdapter ??= new WindowsFormsControlAdapter(_publicTerminologyProviderViewerWinFormsUI.Control);
        }
    }
}
