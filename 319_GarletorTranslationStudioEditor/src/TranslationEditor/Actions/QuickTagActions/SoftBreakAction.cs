/*
 * Binds the soft break quick tag to a Shift key combination and gives it a line feed as its
 * plain-text form. The rest of its behaviour comes from AbstractQuickTagAction.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    /// <summary>
    /// Shift is the only modifier flag. Back, MButton and LButton are OR-ed into one key code
    /// value, so the shortcut is one key pressed with Shift.
    /// </summary>
    [Shortcut(Keys.Shift | Keys.Back | Keys.MButton | Keys.LButton)]
    class SoftBreakAction : AbstractQuickTagAction
    {
        public SoftBreakAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler)
            : base(condition, handler, QuickTagDefaultId.SoftBreak, 0)
        {
            // The text equivalent is a single line feed character, not a carriage return and line
            // feed pair.
            TextEquivalent = '\n'.ToString();
        }
    }
}
