/*
 * Binds the subscript quick tag to a Ctrl key combination. Like the Italic and SmallCaps actions,
 * it sets no TextEquivalent and keeps the base class default.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    /// <summary>
    /// Control is the only modifier flag. The remaining members, ShiftKey included, are OR-ed into
    /// one key code value, so the shortcut is one key pressed with Ctrl, not Ctrl+Shift.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Space | Keys.Back | Keys.F17 | Keys.LButton | Keys.RButton | Keys.ShiftKey)]
    class SubscriptAction : AbstractQuickTagAction
    {
        public SubscriptAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler)
            : base(condition, handler, QuickTagDefaultId.Subscript, 0)
        {
        }
    }
}
