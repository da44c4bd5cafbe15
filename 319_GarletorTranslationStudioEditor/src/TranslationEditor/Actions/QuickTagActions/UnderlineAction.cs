/*
 * Underline quick-tag command bound to Ctrl+U. It passes its condition, handler and the underline
 * element id to AbstractQuickTagAction and adds nothing else.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    [Shortcut(Keys.U | Keys.Control)]
    class UnderlineAction : AbstractQuickTagAction
    {
        public UnderlineAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.UnderlineElementName)
        {
        }
    }
}
