/*
 * A keyboard-shortcut-only quick tag action that hands the code "RLO" and the editor service to
 * its base class.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;

class QuickTagStartRightToLeftOverrideAction : AbstractKeyboardShortcutOnlyQuickTagAction
{
    public QuickTagStartRightToLeftOverrideAction(IEditorService editorService)
        : base("RLO", editorService)
    {
    }
}
