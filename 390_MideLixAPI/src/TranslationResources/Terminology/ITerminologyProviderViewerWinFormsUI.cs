using System;

namespace MideLix.API.TranslationResources.Terminology
{
    /// <summary>
    /// The view that shows and edits the entries of a terminology provider.
    /// </summary>
    public interface ITerminologyProviderViewerWinFormsUI
    {
        bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

        /// <summary>
        /// Shows the provider's entries for a source and target language (language codes).
        /// </summary>
        void Initialize(ITerminologyProvider terminologyProvider, string source, string target);

        bool Initialized { get; }

        void Release();

        ITermsView Control { get; }

        Entries.Entry SelectedTerm { get; set; }

        void JumpToTerm(Entries.Entry entry);

        bool CanAddTerm { get; }

        void AddTerm(string source, string target);

        void AddAndEditTerm(Entries.Entry term, string source, string target);

        void EditTerm(Entries.Entry term);

        bool IsEditing { get; }

        void SaveTerm();

        void CancelTerm();
    }
}
