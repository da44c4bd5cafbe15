/*
 * Editor-view command that opens the reorganise dialog over every termbase the service holds, not
 * only the active one. It is disabled when CanReorganiseCondition fails.
 */
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.ReorganiseAction",
    Name = "Menu_Reorganise_Name",
    Description = "Menu_Reorganise_Description",
    Icon = "reorganise_icon",
    Category = "Category_TermEditor",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SDLMTStudioView,
    TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"),
    Shortcut(Keys.R | Keys.Control | Keys.Alt),
    ConditionAttribute(typeof(CanReorganiseCondition), ConditionResult.Disable)]
    public class ReorganiseAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // The service comes from this window's context, so the dialog lists the termbases of
            // this window's service.
            ITermbaseService termbaseService = Window.ServiceContext.GetService<ITermbaseService>();

            // The dialog gets the service's termbase list, not a single termbase, so the choice of
            // what to reorganise is made inside the dialog.
            ReorganiseDialog dialog = new ReorganiseDialog { Termbases = termbaseService.Termbases };
            // No owner window is passed and the result is ignored. The dialog is not disposed
            // here.
            dialog.ShowDialog();
        }
    }
}
