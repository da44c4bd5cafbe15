/*
 * A keyboard-shortcut-only quick tag action that hands the code "PDF" and the editor service to
 * its base class.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;

class QuickTagPopDirectionalFormattingAction : AbstractKeyboardShortcutOnlyQuickTagAction
{
    public QuickTagPopDirectionalFormattingAction(IEditorService editorService)
        : base("PDF", editorService)
    {
    }
}
