/*
 * Restores the selected ghost tags in the side-by-side editing view, bound to Ctrl+Shift+G.
 * IsActionEnabled and Execute each look up the active view again instead of caching it. Enablement
 * requires a selected ghost tag.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Control | Keys.Shift | Keys.G)]
    class RealiseGhostTagAction : AbstractSelectionDependentAction
    {
        public RealiseGhostTagAction(IEditorService editorService) :
            base("RealiseGhostTagAction", PluginResources.RealiseGhostTagAction_Name, editorService)
        { 
        }
        protected override void OnInit()
        {
            base.OnInit();
            UpdateAction();
        }
        protected override bool IsActionEnabled()
        { 
            ITranslatableDocument doc = EditorService.ActiveDocument as ITranslatableDocument;
            // The pattern match fails on a null document, a null view or any other view type, and
            // then returns false.
            return doc?.ActiveView is SideBySideDocumentEditingView view && view.IsGhostTagSelected();           
        }
        public override void Execute()
        {
            ITranslatableDocument doc = EditorService.ActiveDocument as ITranslatableDocument;
            if (!(doc?.ActiveView is SideBySideDocumentEditingView view))
                return;
            view.RestoreSelectedGhostTags();
            // Re-evaluates IsActionEnabled after the restore, because the selection state it
            // checks may have changed.
            UpdateAction();
        }
    }
}
