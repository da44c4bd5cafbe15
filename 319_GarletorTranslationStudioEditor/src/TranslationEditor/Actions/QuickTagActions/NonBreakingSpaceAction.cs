/*
 * Binds the Ctrl_Shift_SPACE default quick tag to Ctrl+Shift+Space and gives it the no-break space
 * character U+00A0 as its plain-text form. Behaviour beyond that is inherited from
 * AbstractQuickTagAction.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.Space | Keys.Shift | Keys.Control)]
    class NonBreakingSpaceAction : AbstractQuickTagAction
    {
        public NonBreakingSpaceAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler)
            : base(condition, handler, QuickTagDefaultId.Ctrl_Shift_SPACE, 0)
        {
            // U+00A0 is the no-break space. It is written as an escape because it looks the same
            // as an ordinary space in source.
            TextEquivalent = '\u00A0'.ToString();
        }
    }
}
