/*
 * Adds a toolbar command for the editor view, on Ctrl+P and subject to ActiveTermbaseCondition,
 * that sets the termbase service's search order to parallel.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Search
{
    /// <summary>
    /// Execute command for the search order toolbar
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.OrderParallelAction",
        Name = "Menu_OrderParallel_Name",
        Description = "Menu_OrderParallel_Description",
        Icon = "Search_Parallel_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    [Condition(typeof(ActiveTermbaseCondition), ConditionResult.Disable)]
    [Shortcut(Keys.P | Keys.Control)]
    class OrderParallelAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // The service is looked up from the window's service context each time the command
            // runs instead of being kept in a field.
            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();

            // Setting soParallel replaces whatever order the hierarchical or sequential command
            // chose before.
            termbaseService.SearchOrder = tSearchOrder.soParallel;
        }
    }
}
