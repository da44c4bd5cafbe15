/*
 * Adds a toolbar command for the editor view, on Ctrl+H and subject to ActiveTermbaseCondition,
 * that switches the termbase service's search order to hierarchical.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Search
{
    [StaticAction(
        Id = "MultiTerm.Studio.OrderHierarchicalAction",
        Name = "Menu_OrderHierarchical_Name",
        Description = "Menu_OrderHierarchical_Description",
        Icon = "Search_Hierarchical_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    [Condition(typeof(ActiveTermbaseCondition), ConditionResult.Disable)]
    [Shortcut(Keys.H | Keys.Control)]
    class OrderHierarchicalAction : AbstractStaticAction
    {
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();

            // Only the SearchOrder property is written; the parallel and sequential commands write
            // the same property, so whichever runs last decides the order.
            termbaseService.SearchOrder = tSearchOrder.soHierarchical;
        }
    }
}
