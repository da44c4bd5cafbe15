/*
 * Closes the current term window from the editor view ribbon or with Ctrl+F4. The term service is
 * fetched from the window's service context on each run.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Navigation
{
    [StaticAction("MultiTerm.Studio.CloseCurrentTabAction", 
        Name = "Menu_CloseCurrentTab_Name", 
        Description = "Menu_CloseCurrentTab_Description",
        Icon = "CloseCurrentTab_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control | Keys.F4)]
    [Condition(typeof(ClosePermissionCondition<ITermHit>))] 
    internal class CloseCurrentTabAction : AbstractStaticAction
    {
        /// <summary>
        /// Passes no argument to RequestCloseTermWindow, so the term service alone decides which
        /// window counts as current. Only this call and the shortcut set this action apart from
        /// close-all.
        /// </summary>
        public override void Execute()
        {
            var termService = Window.ServiceContext.GetService<ITermService>();
            termService.RequestCloseTermWindow();
        }
    }
}
