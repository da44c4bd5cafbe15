using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

/// <summary>
/// Closes every open document through the editor service, which asks first whether to save each one that has changes;
/// a cancelled question stops at that document.
/// </summary>
internal class CloseAllDocumentsAction : AbstractAction
{
    private readonly IEditorService _editorService;
    private readonly IActiveDocumentCondition _condition;

    public CloseAllDocumentsAction(IEditorService editorService, IActiveDocumentCondition condition)
    {
        _editorService = editorService;
        _condition = condition;
    }


    protected override void OnInit()
    {
        base.OnInit();
        _condition.ValueChanged += _condition_ValueChanged;
        Enabled = _condition.Value;
    }


    private void _condition_ValueChanged(ICondition condition)
    {
        Enabled = _condition.Value;
    }


    public override void Execute()
    {
        _editorService.CloseAllDocuments(document => true);
    }
}
