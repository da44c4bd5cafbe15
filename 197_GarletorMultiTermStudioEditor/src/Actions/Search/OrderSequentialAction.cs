/*
 * Adds a toolbar command for the editor view, on Ctrl+S and subject to ActiveTermbaseCondition,
 * that sets the termbase service's search order to sequential.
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
        Id = "MultiTerm.Studio.OrderSequentialAction",
        Name = "Menu_OrderSequential_Name",
        Description = "Menu_OrderSequential_Description",
        Icon = "Search_Sequential_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    [Condition(typeof(ActiveTermbaseCondition), ConditionResult.Disable)]
    [Shortcut(Keys.S | Keys.Control)]
    class OrderSequentialAction : AbstractStaticAction
    {
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();

            // This is the whole effect of the command: one assignment to SearchOrder, the property
            // the hierarchical and parallel commands also set.
            termbaseService.SearchOrder = tSearchOrder.soSequential;
        }
    }
}
