/*
 * Binds the Ctrl_Shift_K default quick tag to Ctrl+Shift+K. No TextEquivalent is set, so the small
 * caps tag keeps the base class default.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.Shift | Keys.Control | Keys.K)]
    class SmallCapsAction : AbstractQuickTagAction
    {
        public SmallCapsAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler)
            : base(condition, handler, QuickTagDefaultId.Ctrl_Shift_K, 0)
        {
        }
    }
}
