using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

/// <summary>
/// Closes the active document through the editor service, which asks first whether to save it when it has changes.
/// </summary>
internal class CloseDocumentAction : AbstractAction
{
    private readonly IActiveDocumentCondition _condition;

    public CloseDocumentAction(IActiveDocumentCondition condition)
    {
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
        var document = _condition.ActiveDocument;
        _condition.EditorService.CloseAllDocuments(candidate => ReferenceEquals(candidate, document));
    }
}
