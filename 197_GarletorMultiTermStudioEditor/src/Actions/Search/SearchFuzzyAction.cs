/*
 * Switches the termbase service's search mode to fuzzy, from the ribbon or with Ctrl+F.
 * SearchNormalAction sets the same SearchMode property to smNormal, so the two actions switch one
 * shared setting back and forth.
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
    [StaticAction("MultiTerm.Studio.SearchFuzzyAction", 
        Name = "Menu_SearchFuzzy_Name", 
        Description = "Menu_SearchFuzzy_Description",
        Icon = "Search_Fuzzy_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control |Keys.F)]
    [Condition(typeof(ActiveTermbaseCondition))]
    internal class SearchFuzzyAction : AbstractStaticAction
    {
        /// <summary>
        /// Only assigns SearchMode and starts no search. Running it while the mode is already
        /// smFuzzy assigns the same value again.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.SearchMode = tSearchMode.smFuzzy;
        }
    }
}
