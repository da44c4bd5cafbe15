/*
 * Defines keyboard-shortcut-only actions that insert the left-to-right and right-to-left embedding
 * quick tags. Each metadata class points at its action type, files it under the editor quick-tags
 * category with a changeable shortcut, and lists no command-bar locations. Each action passes a
 * fixed command id to the shared base. The base's Execute looks up the active document's quick tag
 * with that id and applies it through the side-by-side view.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
  internal class QuickTagStartLeftToRightEmbeddingActionInfo : IActionMetaData
  {
    public string Id => "StartLeftToRightEmbedding";
    public string Text => StringResources.QuickTagStartLeftToRightEmbeddingAction_Name;
    public string TooltipText => StringResources.QuickTagStartLeftToRightEmbeddingAction_Name;
    public Icon Icon => null;
    public ActionSize Size => ActionSize.Small;
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DocumentWindow1Site;
    public string TargetCommandBarSiteId => "EditorView";
    public string Category => StringResources.Category_Editor_QuickTags;
    public bool CanChangeShortcut => true;
    public bool VisibleToUsers => true;
    public System.Type ActionType => typeof(QuickTagStartLeftToRightEmbeddingAction);

    /// <summary>
    /// An empty sequence places the action at no command-bar location.
    /// </summary>
    public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
  }

  internal class QuickTagStartLeftToRightEmbeddingAction : AbstractKeyboardShortcutOnlyQuickTagAction
  {
    /// <summary>
    /// "LRE" is the command id that GetQuickTag matches against each quick tag's CommandId.
    /// </summary>
    public QuickTagStartLeftToRightEmbeddingAction(IEditorService editorService)
      : base("LRE", editorService)
    {
    }
  }

  internal class QuickTagStartRightToLeftEmbeddingActionInfo : IActionMetaData
  {
    public string Id => "StartRightToLeftEmbedding";
    public string Text => StringResources.QuickTagStartRightToLeftEmbeddingAction_Name;
    public string TooltipText => StringResources.QuickTagStartRightToLeftEmbeddingAction_Name;
    public Icon Icon => null;

    public ActionSize Size => ActionSize.Small;
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DocumentWindow1Site;
    public string TargetCommandBarSiteId => "EditorView";
    public string Category => StringResources.Category_Editor_QuickTags;
    public bool CanChangeShortcut => true;
    public bool VisibleToUsers => true;
    public System.Type ActionType => typeof(QuickTagStartRightToLeftEmbeddingAction);

    public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
  }

  internal class QuickTagStartRightToLeftEmbeddingAction : AbstractKeyboardShortcutOnlyQuickTagAction
  {
    public QuickTagStartRightToLeftEmbeddingAction(IEditorService editorService)
      : base("RLE", editorService)
    {
    }
  }
   public abstract class AbstractKeyboardShortcutOnlyQuickTagAction : AbstractAction
  {
    private readonly IEditorService _editorService;
    /// <summary>
    /// Set once by the constructor; GetQuickTag compares it with each tag's CommandId using ordinal
    /// string equality.
    /// </summary>
    protected string QuickTagCommandId { get; private set; }

    protected AbstractKeyboardShortcutOnlyQuickTagAction(string quickTagId, IEditorService editorService)
      : base()
    {
      QuickTagCommandId = quickTagId;
      _editorService = editorService;
    }

    /// <summary>
    /// Silently does nothing unless there is an active translatable document whose active view is a
    /// side-by-side editing view and which has a quick tag with this action's command id. Only then
    /// is the tag applied to the target control.
    /// </summary>
    public override void Execute()
    {
      if (!(_editorService.ActiveDocument is ITranslatableDocument doc))
      {
        return;
      }

      var aex = doc.ActiveView;
      if (aex == null)
      {
        return;
      }
      if (!(aex is SideBySideDocumentEditingView view))
      {
        return;
      }

      var quickTag = GetQuickTag(doc.QuickTags);
      if (quickTag == null)
      {
        return;
      }

      view.ApplyQuickTagToTargetControl(quickTag);
    }

    /// <summary>
    /// Returns the first tag whose CommandId equals QuickTagCommandId, or null when the collection
    /// is null or has no match; with duplicate ids the earliest one wins.
    /// </summary>
    protected IQuickTag GetQuickTag(IQuickTags quickTags)
    {
      if (quickTags == null)
      {
        return null;
      }

      return quickTags
        .FirstOrDefault(quickTag => quickTag.CommandId == QuickTagCommandId);
    }
  }
}
