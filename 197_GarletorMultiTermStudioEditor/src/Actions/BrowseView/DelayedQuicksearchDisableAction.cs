/*
 * Registers a command in the termbases view action group. When run, it looks up the window's
 * termbase service and turns the SlowTermbase flag off.
 */
#region Usings directives

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common.Interfaces;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.BrowseView
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.DelayedQuicksearchDisableAction",
                     Name = "Menu_DelayedQuicksearchDisableAction_Name",
                     Description = "Menu_DelayedQuicksearchDisableAction_Description",
                     Icon = "DelayedQuicksearchDisableAction_Icon",
                     Category = "Category_TermEditor",
                     TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
                     TargetCommandBarSiteId = "MultiTerm.Studio.TermbasesViewPart")]
    internal class DelayedQuicksearchDisableAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            var service = Window.ServiceContext.GetService<ITermbaseService>();
            // Setting the flag to false is the only effect. DelayedQuicksearchEnableAction sets
            // the same property back to true, so the two commands form a pair over one shared
            // service value.
            service.SlowTermbase = false;
        }
        #endregion
    }
}
