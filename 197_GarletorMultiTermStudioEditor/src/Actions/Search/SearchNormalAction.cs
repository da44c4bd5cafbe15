/*
 * Switches the termbase service's search mode back to normal, from the ribbon or with Ctrl+N. It
 * writes the same SearchMode property that SearchFuzzyAction sets to smFuzzy.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Search
{
    /// <summary>
    /// Uses the same ActiveTermbaseCondition as the fuzzy mode action, so both modes can be chosen
    /// whenever a termbase is active.
    /// </summary>
    [StaticAction("MultiTerm.Studio.SearchNormalAction", 
        Name = "Menu_SearchNormal_Name", 
        Description = "Menu_SearchNormal_Description",
        Icon = "Search_Normal_Icon", 
        Category = "Category_TermEditor", 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon, 
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control | Keys.N)]
    [Condition(typeof(ActiveTermbaseCondition))]
    internal class SearchNormalAction : AbstractStaticAction
    {
        /// <summary>
        /// Only assigns smNormal and starts no search. Running it twice leaves the mode the same.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.SearchMode = tSearchMode.smNormal;
        }
    }
}
