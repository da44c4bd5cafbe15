/*
 * Adds a toolbar command for the editor view, on Ctrl+D and subject to ActiveTermbaseCondition,
 * that starts the termbase service's homonym search.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Search
{
    [StaticAction(
        Id = "MultiTerm.Studio.SearchDuplicatesAction",
        Name = "Menu_SearchDuplicates_Name",
        Description = "Menu_SearchDuplicates_Description",
        Icon = "Search_Duplicates_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    [Shortcut(Keys.D | Keys.Control)]
    [Condition(typeof(ActiveTermbaseCondition), ConditionResult.Disable)]
    class SearchDuplicatesAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // The service comes from the window's service context, looked up again on each run.
            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();

            // The call takes no arguments, so what is searched is decided by the service itself.
            termbaseService.SearchHomonyms();
        }
    }
}
