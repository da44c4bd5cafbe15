/*
 * Starts a text search for entries through the termbase service from the editor view ribbon, under
 * ActiveTermbaseCondition.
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
    /// Has no ShortcutAttribute, unlike the other search actions, which each bind a key.
    /// </summary>
    [StaticAction("MultiTerm.Studio.SearchTextAction", 
        Name = "Menu_SearchText_Name", 
        Description = "Menu_SearchText_Description",
        Icon = "Search_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(ActiveTermbaseCondition))] 
    internal class SearchTextAction : AbstractStaticAction
    {
        /// <summary>
        /// Calls SearchEntryText with no arguments, so the text to search for is taken from the
        /// termbase service.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.SearchEntryText();
        }
    }
}
