/*
 * Switches to the next term window in the editor view from the ribbon or with F6. It does this by
 * asking the term service, which is fetched on each run.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Navigation
{
    /// <summary>
    /// Shares MultipleActiveTermsCondition over ITermHit with PreviousTabAction, which is bound to
    /// Shift+F6.
    /// </summary>
    [StaticAction("MultiTerm.Studio.NextTabAction", 
        Name = "Menu_NextTab_Name", 
        Description = "Menu_NextTab_Description",
        Icon = "NextTab_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.F6)]
    [Condition(typeof(MultipleActiveTermsCondition<ITermHit>))] 
    internal class NextTabAction : AbstractStaticAction
    {
        /// <summary>
        /// Passes nothing to RequestNextTermWindow, so the term service decides which window comes
        /// next.
        /// </summary>
        public override void Execute()
        {
            var termService = Window.ServiceContext.GetService<ITermService>();
            termService.RequestNextTermWindow();
        }
    }
}
