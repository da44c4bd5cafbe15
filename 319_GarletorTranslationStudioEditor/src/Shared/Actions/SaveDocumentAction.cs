/*
 * Ctrl+S action that saves the active document. It is enabled only while the active-document
 * condition holds.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

[Shortcut(Keys.Control | Keys.S)]
internal class SaveDocumentAction : AbstractAction
{
    private readonly IActiveDocumentCondition _condition;

    public SaveDocumentAction(IActiveDocumentCondition condition)
    {
        _condition = condition;
    }


    protected override void OnInit()
    {
        base.OnInit();
        _condition.ValueChanged += _condition_ValueChanged;
        // Sets the initial state, because ValueChanged only fires after a later change.
        Enabled = _condition.Value;
    }


    private void _condition_ValueChanged(ICondition condition)
    {
        Enabled = _condition.Value;
    }


    public override void Execute()
    {
        // Saves whichever document the condition currently reports as active, passing true to
        // Save.
        _condition.ActiveDocument.Save(true);
    }
}
