/*
 * Switches to the previous term window in the editor view from the ribbon or with Shift+F6. It
 * asks the term service, which is fetched on each run.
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
    /// Uses the same MultipleActiveTermsCondition over ITermHit as NextTabAction. Its shortcut is
    /// that action's F6 with Shift added.
    /// </summary>
    [StaticAction("MultiTerm.Studio.PreviousTabAction", 
        Name = "Menu_PreviousTab_Name", 
        Description = "Menu_PreviousTab_Description",
        Icon = "PreviousTab_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Shift | Keys.F6)]
    [Condition(typeof(MultipleActiveTermsCondition<ITermHit>))] 
    internal class PreviousTabAction : AbstractStaticAction
    {
        /// <summary>
        /// Passes no argument, so the term service decides which window counts as previous.
        /// </summary>
        public override void Execute()
        {
            var termService = Window.ServiceContext.GetService<ITermService>();
            termService.RequestPreviousTermWindow();
        }
    }
}
