/*
 * Toolbar and menu command for the editor view that closes the active termbase. It hands the
 * active termbase to CloseTermbaseDynamicAction and runs it. The command is disabled whenever
 * CanCloseTermbaseCondition says closing is not possible.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Common;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.TermbaseCloseAction",
    Name = "Menu_TermbaseClose_Name",
    Description = "Menu_TermbaseClose_Description",
    Icon = "Termbase_Close_Icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"),
    Shortcut(Keys.B | Keys.Control | Keys.Alt),
    ConditionAttribute(typeof(CanCloseTermbaseCondition), ConditionResult.Disable)]
    public class CloseTermbaseAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Takes the service from the static MultiTermServices accessor rather than the
            // window's service context.
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;

            // Whatever ActiveTermbase holds is passed on as it is; the condition attribute is what
            // keeps the command from running when closing is not allowed.
            CloseTermbaseDynamicAction action = new CloseTermbaseDynamicAction(termbaseService.ActiveTermbase);
            action.Execute();
        }
    }
}
