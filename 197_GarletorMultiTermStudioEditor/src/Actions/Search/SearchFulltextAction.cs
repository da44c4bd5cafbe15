/*
 * Adds a toolbar command for the editor view, on Ctrl+U and subject to ActiveTermbaseCondition,
 * that switches the termbase service's search mode to full-text search.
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
    /// Execute command for the search mode toolbar
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.SearchFulltextAction",
        Name = "Menu_SearchFulltext_Name",
        Description = "Menu_SearchFulltext_Description",
        Icon = "Search_Fulltext_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        TargetCommandBarSiteId = @"MultiTerm.Studio.EditorView")]
    [Shortcut(Keys.U | Keys.Control)]
    [Condition(typeof(ActiveTermbaseCondition), ConditionResult.Disable)]
    class SearchFulltextAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // The service is fetched on every run from the window's service context.
            var termbaseService = Window.ServiceContext.GetService<Studio.Common.Interfaces.ITermbaseService>();

            // Only SearchMode changes; the search order set by the order commands is a separate
            // property and is left as it is.
            termbaseService.SearchMode = tSearchMode.smSearchFullText;
        }
    }
}
