/*
 * Moves to the next entry in the browse list while applying the active filter. It uses
 * ActiveFilterCondition instead of the plain active-termbase condition that the unfiltered
 * next-entry action uses.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Navigation
{
    /// <summary>
    /// Space (0x20) | Back (0x08) is 0x28, Keys.Down. With Control and Alt added, the binding is
    /// Ctrl+Alt+Down, one modifier more than the unfiltered Alt+Down.
    /// </summary>
    [StaticAction("MultiTerm.Studio.NextFilteredAction", 
        Name = "Menu_NextFiltered_Name", 
        Description = "Menu_NextFiltered_Description",
        Icon = "NextFiltered_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Space | Keys.Control | Keys.Alt | Keys.Back)]
    [Condition(typeof(ActiveFilterCondition))] // can only show next filter if on filter
    internal class NextFilteredAction : AbstractStaticAction
    {
        /// <summary>
        /// Passes the flag by name as useFilter: true. NextEntryAction passes false positionally to
        /// the same method.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.NextEntryInBrowseList(useFilter: true);
        }
    }
}
