/*
 * Counterpart of the disable command: it is registered in the same termbases view action group,
 * fetches the window's termbase service and sets SlowTermbase to true.
 */
#region Usings directives

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common.Interfaces;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.BrowseView
{
    [StaticActionAttribute
    (
        Id = "MultiTerm.Studio.DelayedQuicksearchEnableAction",
        Name = "Menu_DelayedQuicksearchEnableAction_Name",
        Description = "Menu_DelayedQuicksearchEnableAction_Description",
        Icon = "DelayedQuicksearchEnableAction_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.TermbasesViewPart"
    )]
    internal class DelayedQuicksearchEnableAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            var service = Window.ServiceContext.GetService<ITermbaseService>();
            // The current value is not checked, so running the command when the flag is already
            // true just writes true again.
            service.SlowTermbase = true;
        }

        #endregion
    }
}
