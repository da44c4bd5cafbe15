/*
 * Starts a search for incomplete entries through the termbase service, from the ribbon or with
 * Ctrl+Alt+H.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Search
{
    /// <summary>
    /// Needs only ActiveTermbaseCondition, the same gate as the search-mode and text-search
    /// actions.
    /// </summary>
    [StaticAction("MultiTerm.Studio.SearchIncompleteAction", 
        Name = "Menu_SearchIncomplete_Name", 
        Description = "Menu_SearchIncomplete_Description",
        Icon = "Search_Incomplete_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control | Keys.Alt | Keys.H)]
    [Condition(typeof(ActiveTermbaseCondition))] // can work whenever there's a termbase open
    internal class SearchIncompleteAction : AbstractStaticAction
    {
        /// <summary>
        /// Resolves the termbase service on each run and calls SearchIncomplete with no arguments,
        /// so the search criteria are left to the service.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.SearchIncomplete();
        }
    }
}
