/*
 * Ctrl+Shift+S action that saves every document through the editor service. Its enabled state
 * follows the active-document condition.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

[Shortcut(Keys.Control | Keys.Shift | Keys.S)]
internal class SaveAllDocumentsAction : AbstractAction
{
    private readonly IEditorService _editorService;
    private readonly IActiveDocumentCondition _condition;

    public SaveAllDocumentsAction(IEditorService editorService, IActiveDocumentCondition condition)
    {
        _editorService = editorService;
        _condition = condition;           
    }


    protected override void OnInit()
    {
        base.OnInit();
        // The subscription only reports later changes, so Enabled is also set once from the
        // condition's current value.
        _condition.ValueChanged += _condition_ValueChanged;
        Enabled = _condition.Value;
    }


    private void _condition_ValueChanged(ICondition condition)
    {
        Enabled = _condition.Value;
    }


    public override void Execute()
    {
        // Uses the editor service rather than the active document, so this saves more than the
        // current document.
        _editorService.SaveAllDocuments();
    }
}
