using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.MiniEditor.Interfaces
{
    /// <summary>
    /// An editor for browsing a termbase's terms and adding, editing and saving its entries, shown embedded or in a
    /// window of its own.
    /// </summary>
    public interface IMiniEditor
    {
        event TermSavedHandler TermSaved;
        event TermSelectedHandler TermSelected;

        void Activate();

        /// <summary>
        /// False while an entry is being edited: the editor stays active.
        /// </summary>
        bool Deactivate();

        bool ShowToolbar { get; set; }
        bool ShowBrowser { get; set; }
        bool ShowViewer { get; set; }
        bool IsEditable { get; set; }
        TermbaseStatus ActiveTermbase { get; }
        ILayoutDefinition Layout { get; set; }
        IInputModelDefinition InputModel { get; set; }
        bool ShowInputModel { get; set; }
        void Refresh();

        /// <summary>
        /// Sets the termbase the editor works on and the term it shows.
        /// </summary>
        void SetItems(ITermbaseInfo activeTermbase, ITermHit activeTerm);
        void SetItems(TermbaseStatus activeTermbase, ITermHit activeTerm);
        void JumpToTerm(ITermHit activeTerm);

        void Show();
        void Show(FormBorderStyle borderStyle);
        void ShowDialog();
        void ShowDialog(FormBorderStyle borderStyle);
        void SetText(string text);

        /// <summary>
        /// Starts a new entry in the termbase with the source and target terms.
        /// </summary>
        void AddTerm(TermbaseStatus activeTermbase, string source, string target);
        void SaveTerm();
        void CancelTerm();
        bool IsEditing();
        void EditTerm(TermbaseStatus activeTermbase, ITermHit term);

        /// <summary>
        /// Starts a new entry from an existing one, with the new source and target terms added.
        /// </summary>
        void AddAndEditTerm(TermbaseStatus activeTermbase, ITermHit term, string newSource, string newTarget);
    }
}
