/*
 * Registers and implements the editor's edit-comment action. Its enabled state comes from the
 * current selection: it walks from the selection's start node up through its ancestors looking for
 * commented containers. The state is refreshed whenever the markup display mode changes or the
 * active document's content changes. Executing the action opens the edit-comments dialog for a
 * side-by-side view and, on OK, writes the comments back and redraws the editor.
 */
using System.Drawing;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Editor.Comments;
using Garletor.TranslationStudio.Editor.ExtensionMethods;
using Garletor.TranslationStudio.Api.Editor;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
  internal class EditCommentContextActionInfo : IActionMetaData
  {
    public string Id => "CommentContextAction";
    public string Text => StringResources.CommentAction;
    public string TooltipText => StringResources.CommentActionEdit;
    public Icon Icon => ImageResources.note_edit;
    public ActionSize Size => ActionSize.BothSmallAndLarge;
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RibbonGroup;
    public string TargetCommandBarSiteId => null;
    public string Category => StringResources.Category_Editor;
    public bool CanChangeShortcut => true;
    public bool VisibleToUsers => true;
    public System.Type ActionType => typeof(EditCommentContextAction);

    public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
  }

  internal class EditCommentContextAction : AbstractActiveRangeAction
  {
    private readonly Garletor.TranslationStudio.Editor.Util.IAdaptFontService _adaptFontService;

    public EditCommentContextAction(
      Garletor.Desktop.Platform.Services.IEventAggregator eventAggregator,
      IEditorService editorService,
      Garletor.TranslationStudio.Editor.Util.IAdaptFontService adaptFontService)
      : base("CommentContextAction", StringResources.CommentAction, editorService)
    {
      _adaptFontService = adaptFontService;
      // Computes the initial enabled state before any subscribed event has fired.
      this.UpdateAction();
      eventAggregator.GetEvent<Actions.TrackChanges.MarkupDisplayModeChangedEvent>()
          .Subscribe(o => MarkupDisplayModeChanged());
    }

    public override void Execute()
    {
      var aex = ActiveEditingView;
      if (aex != null)
      {
        using (var dlg = new Comments.EditCommentsDlg())
        {
          dlg.Setup(aex, ActiveDocument, _adaptFontService);
          if (aex is SideBySideDocumentEditingView se)
          {
            // The dialog is shown only for side-by-side views, owned by their editor; for other
            // view types the dialog is created and disposed without being shown.
            if (dlg.ShowDialog(se.SideBySideEditor) == System.Windows.Forms.DialogResult.OK)
            {
              dlg.UpdateComments();
              se.SideBySideEditor.Redraw();
            }
          }
        }
      }
    }

    protected override bool IsEnabledWithSelection(IContentSelection selection)
    {
      if (!selection.IsValid) return false;

      // No comments should be editable if show original is enabled
      if (IsShowOriginalEnabled()) return false;

      // Walks from the start of the selection up to the root. A matching comment container sets
      // the result to whether its cached comment is unlocked, and later ancestors overwrite it, so
      // the outermost match decides. A file container with comments returns true at once, whatever
      // the lock state.
      var node = selection.From.Node;
      var result = false;
      while (node != null)
      {
        if (node is ICommentContainerNode containerNode)
        {
          var docComments = containerNode.GetComments();
          if (docComments != null)
          {
            // Find comment
            var docComment = ActiveDocument.GetCommentsCached().FirstOrDefault(z => z.Node.GetComments() == docComments);
            if (docComment != null)
            {
              result = !docComment.IsLocked();
            }
          }
        }

        if (node is IFileContainerNode fileContainerNode)
        {
          if (fileContainerNode.FileProperties.Comments != null)
          {
            return true;
          }
        }

        node = node.Parent;
      }
      return result;
    }

    private bool IsShowOriginalEnabled()
    {
      if (!(ActiveEditingView is SideBySideDocumentEditingView view))
        return false;

      // Source markup mode counts as show-original.
      return view.SideBySideEditor.ShowTrackedChanges == MarkupDisplayMode.Source;
    }

    private void MarkupDisplayModeChanged()
    {
      this.UpdateAction();
    }

    protected override void OnActiveDocumentChanged()
    {
      // The ContentChanged handler moves from the previous document to the new one, so only edits
      // in the active document refresh the enabled state.
      if (PreviousActiveDocument != null)
        PreviousActiveDocument.ContentChanged -= ActiveDocument_ContentChanged;
      base.OnActiveDocumentChanged();
      if (ActiveDocument != null)
        ActiveDocument.ContentChanged += ActiveDocument_ContentChanged;
    }

    private void ActiveDocument_ContentChanged(IDocument document)
    {
      this.UpdateAction();
    }
  }
}
