/*
 * Declares the contract for a control that shows a termbase entry in an HtmlControl and edits it.
 * Callers pick the entry through ActiveEntry or ActivateTerm, drive editing through the Edit
 * methods, and learn of results through events for editor activation, saves, deletions,
 * cross-reference clicks and previewed keys.
 */
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Base;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces
{
  public interface ITermViewer : ITermControl
  {
    HtmlControl HtmlView { get; set; }

    IEntry ActiveEntry { get; set; }

    string FullTextSearch { get; set; }

    bool IsEditable { get; set; }

    bool PreserveHistoryOnAddCopy { get; set; }

    string Id { get; set; }

    event EditorActivatedHandler EditorActivated;

    event TermSavedHandler TermSaved;

    event TermDeletedHandler TermDeleted;

    event CrossReferenceClickedHandler CrossReferenceClicked;

    event PreviewKeyHandler PreviewKey;

    bool Remove();

    void Show();

    void ActivateTerm(TermHit term);

    void EditStart();

    void EditSave();

    /// <summary>
    /// Overload taking an int pass; the interface sets no range for it, so its meaning rests with
    /// implementations.
    /// </summary>
    void EditSave(int pass);

    void EditCancel();

    void EditDelete();

    /// <summary>
    /// The entry to copy is passed explicitly rather than read from ActiveEntry.
    /// </summary>
    void EditAddCopy(int pass, IEntry toBeCopied);

    void LayoutChanged(ILayoutDefinition layout);

    void EditNew(string source, string target);

    void EditNewIncomplete(string source, string target);

    void AddAndEditStart(string source, string target);

    void SendKeys(Keys keys);

    void EditCut();

    void EditCopy();

    void EditPaste();

    void EditCopyField();
  }
}
