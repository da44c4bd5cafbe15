/*
 * Editor-view command that deletes the active termbase by passing it to
 * DeleteTermbaseDynamicAction. The command is disabled when CanDeleteTermbaseCondition fails.
 * Unlike its sibling commands, it is internal and has no shortcut.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.TermbaseDeleteAction",
    Name = "Menu_TermbaseDelete_Name",
    Description = "Menu_TermbaseDelete_Description",
    Icon = "termbase_delete_icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"),
    ConditionAttribute(typeof(CanDeleteTermbaseCondition), ConditionResult.Disable)]
    internal class DeleteTermbaseAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Reads the service from the window's service context, so the termbase deleted is the
            // one active in this window.
            ITermbaseService termbaseService = Window.ServiceContext.GetService<ITermbaseService>();

            // Confirmation and the delete itself belong to the dynamic action; this command only
            // picks the target.
            DeleteTermbaseDynamicAction action = new DeleteTermbaseDynamicAction(termbaseService.ActiveTermbase);
            action.Execute();
        }
    }
}
