/*
 * Moves to the next search result through the termbase service, from the ribbon or by shortcut,
 * under SearchNextCondition.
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
    /// Control | Space (0x20) | Back (0x08) is Ctrl plus 0x28, which is Keys.Down, so the shortcut
    /// is Ctrl+Down. The Condition attribute is listed before the shortcut here, and the order of
    /// attributes has no effect.
    /// </summary>
    [StaticAction("MultiTerm.Studio.SearchNextAction",
        Name = "Menu_SearchNext_Name", 
        Description = "Menu_SearchNext_Description",
        Icon = "Search_Next_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(SearchNextCondition))] 
    [ShortcutAttribute(Keys.Control | Keys.Space | Keys.Back)]
    internal class SearchNextAction : AbstractStaticAction
    {
        /// <summary>
        /// Calls SearchNext with no arguments, so the search state comes from the termbase service.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.SearchNext();
        }
    }
}
