/*
 * Closes all term windows in the editor view from the ribbon or with Ctrl+Shift+F4. Each run
 * resolves the term service again from the window's service context, so no service reference is
 * held between runs.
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
    /// <summary>
    /// Uses the same ClosePermissionCondition over ITermHit as the close-current-tab action, so
    /// both close actions depend on one condition type.
    /// </summary>
    [StaticAction("MultiTerm.Studio.CloseAllTabsAction", 
        Name = "Menu_CloseAllTabs_Name", 
        Description = "Menu_CloseAllTabs_Description",
        Icon = "CloseAllTabs_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control | Keys.Shift | Keys.F4)]
    [Condition(typeof(ClosePermissionCondition<ITermHit>))] 
    internal class CloseAllTabsAction : AbstractStaticAction
    {
        public override void Execute()
        {
            var termService = Window.ServiceContext.GetService<ITermService>();
            termService.RequestCloseAllTermWindows();
        }
    }
}
