/*
 * Binds the optional hyphen quick tag to a Ctrl key combination and gives it the soft hyphen
 * U+00AD as its plain-text form. All remaining behaviour comes from AbstractQuickTagAction.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    /// <summary>
    /// Control is the only modifier flag here. The other members, ShiftKey among them, are OR-ed
    /// into one key code, so this is one key pressed with Ctrl.
    /// </summary>
    [Shortcut(Keys.LButton | Keys.MButton | Keys.Back | Keys.ShiftKey | Keys.Space | Keys.F17 | Keys.Control)]
    class OptionalHyphenAction : AbstractQuickTagAction
    {
        public OptionalHyphenAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler)
            : base(condition, handler, QuickTagDefaultId.OptionalHyphen, 0)
        {
            // U+00AD is the soft hyphen. It is written as an escape because it is normally
            // invisible in source.
            TextEquivalent = '\u00AD'.ToString();
        }
    }
}
