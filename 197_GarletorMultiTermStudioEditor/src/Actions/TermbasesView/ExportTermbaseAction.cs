/*
 * Editor-view command that exports the active termbase by running ExportTermbaseDynamicAction on
 * it. The command is disabled when CanExportTermbaseCondition fails.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.TermbaseExportAction",
    Name = "Menu_TermbaseExport_Name",
    Description = "Menu_TermbaseExport_Description",
    Icon = "Termbase_Export_Icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"),
    Shortcut(Keys.X | Keys.Control | Keys.Alt),
    ConditionAttribute(typeof(CanExportTermbaseCondition), ConditionResult.Disable)]
    public class ExportTermbaseAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Uses the static service accessor, like the close and import commands, not the
            // window's service context.
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;

            // All export steps happen in the dynamic action; this command only chooses the active
            // termbase as its target.
            ExportTermbaseDynamicAction action = new ExportTermbaseDynamicAction(termbaseService.ActiveTermbase);
            action.Execute();
        }
    }
}
