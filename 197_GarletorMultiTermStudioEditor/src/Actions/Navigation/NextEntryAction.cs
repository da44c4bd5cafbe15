/*
 * Moves to the next entry in the browse list, with no filter applied, from the editor view ribbon.
 * It is enabled whenever ActiveTermbaseCondition holds.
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
    /// The shortcut ORs Keys values: Space (0x20) | Back (0x08) is 0x28, which is Keys.Down. With
    /// Alt added, the binding is Alt+Down.
    /// </summary>
    [StaticAction("MultiTerm.Studio.NextEntryAction", 
        Name = "Menu_NextEntry_Name", 
        Description = "Menu_NextEntry_Description",
        Icon = "NextEntry_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Space | Keys.Alt | Keys.Back)]
    [Condition(typeof(ActiveTermbaseCondition))]
    internal class NextEntryAction : AbstractStaticAction
    {
        /// <summary>
        /// false is the filter flag. NextFilteredAction calls the same method with true.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.NextEntryInBrowseList(false);
        }
    }
}
