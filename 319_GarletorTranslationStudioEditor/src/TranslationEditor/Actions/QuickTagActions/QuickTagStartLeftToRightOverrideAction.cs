/*
 * A keyboard-shortcut-only quick tag action that hands the code "LRO" and the editor service to
 * its base class.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;

class QuickTagStartLeftToRightOverrideAction : AbstractKeyboardShortcutOnlyQuickTagAction
{
    public QuickTagStartLeftToRightOverrideAction(IEditorService editorService)
        : base("LRO", editorService)
    {
    }
}
