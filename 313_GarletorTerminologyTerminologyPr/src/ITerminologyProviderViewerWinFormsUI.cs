/*
 * Declares what a Windows Forms terminology viewer must provide: binding to a provider and a
 * source and target culture through Initialize and Release, a hosted Control, operations to add,
 * edit, save and cancel terms with matching state flags, a selected entry, and events for term and
 * selection changes.
 */
using System;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Represents a terminology provider viewer winforms interface. This class is meant to be MEF exposed.
    /// </summary>
    public interface ITerminologyProviderViewerWinFormsUI
    {
        bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

        void JumpToTerm(Entry entry);

        void AddTerm(string source, string target);

        bool CanAddTerm { get; }

        void EditTerm(Entry term);

        bool IsEditing { get; }

        void AddAndEditTerm(Entry term, string source, string target);

        void CancelTerm();

        void SaveTerm();

        void Initialize(ITerminologyProvider terminologyProvider, CultureCode source, CultureCode target);

        void Release();

        Control Control { get; }

        bool Initialized { get; }

        Entry SelectedTerm { get; set; }

        event EventHandler TermChanged;

        event EventHandler<EntryEventArgs> SelectedTermChanged;
    }
}
