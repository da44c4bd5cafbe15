/*
 * Binds the non-breaking hyphen quick tag to a Ctrl+Shift key combination and stores a hyphen-like
 * character as its plain-text form. The rest is handled by AbstractQuickTagAction.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    /// <summary>
    /// Shift and Control are modifier flags. The remaining members, including ShiftKey, which is a
    /// key code and not the Shift modifier, are OR-ed into one key code value. The shortcut is
    /// therefore one key pressed with Ctrl+Shift, not all of these keys held together.
    /// </summary>
    [Shortcut(Keys.Shift | Keys.Control | Keys.Space | Keys.Back | Keys.F17 | Keys.LButton | Keys.MButton | Keys.ShiftKey)]
    class NonBreakingHyphenAction : AbstractQuickTagAction
    {
        public NonBreakingHyphenAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler)
            : base(condition, handler, QuickTagDefaultId.NonBreakingHyphen, 0)
        {
            // This character literal is the tag's text equivalent.
            TextEquivalent = '‑'.ToString();
        }
    }
}
