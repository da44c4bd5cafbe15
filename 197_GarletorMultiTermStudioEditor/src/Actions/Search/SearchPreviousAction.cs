/*
 * Moves to the previous search result through the termbase service, under SearchPreviousCondition,
 * from the ribbon or by shortcut.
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
    /// Control | Space (0x20) | MButton (4) | RButton (2) is Ctrl plus 0x26, which is Keys.Up, so
    /// the shortcut is Ctrl+Up, the counterpart of search-next's Ctrl+Down.
    /// </summary>
    [StaticAction("MultiTerm.Studio.SearchPreviousAction", 
        Name = "Menu_SearchPrevious_Name", 
        Description = "Menu_SearchPrevious_Description",
        Icon = "Search_Previous_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(SearchPreviousCondition))] 
    [ShortcutAttribute(Keys.Control | Keys.Space | Keys.MButton | Keys.RButton)]
    internal class SearchPreviousAction : AbstractStaticAction
    {
        /// <summary>
        /// Calls SearchPrevious with no arguments, so it relies on the termbase service's own
        /// search state.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.SearchPrevious();
        }
    }
}
