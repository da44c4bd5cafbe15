/*
 * Superscript quick-tag command. It adds nothing beyond passing the active-segment condition, the
 * quick-tags handler and QuickTagDefaultId.SuperscriptElementName to AbstractQuickTagAction, so
 * its behavior is whatever the base does with that element id.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Keys = System.Windows.Forms.Keys;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.LButton |
              Keys.RButton |
              Keys.Back |
              Keys.ShiftKey |
              Keys.Space |
              Keys.F17 |
              Keys.Shift |
              Keys.Control)]
    class SuperscriptAction : AbstractQuickTagAction
    {
        public SuperscriptAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.SuperscriptElementName)
        {
        }
    }
}
