/*
 * Moves to the previous entry in the browse list while applying the active filter. It is enabled
 * through ActiveFilterCondition, the same condition NextFilteredAction uses.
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
    /// Space (0x20) | MButton (4) | RButton (2) is 0x26, Keys.Up. With Control and Alt added, the
    /// binding is Ctrl+Alt+Up, which mirrors the filtered next-entry Ctrl+Alt+Down.
    /// </summary>
    [StaticAction("MultiTerm.Studio.PreviousFilteredAction", 
        Name = "Menu_PreviousFiltered_Name", 
        Description = "Menu_PreviousFiltered_Description",
        Icon = "PreviousFiltered_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Space | Keys.Control | Keys.Alt | Keys.MButton | Keys.RButton)]
    [Condition(typeof(ActiveFilterCondition))] // can only show previous filter if on filter
    internal class PreviousFilteredAction : AbstractStaticAction
    {
        /// <summary>
        /// true is the filter flag. It is passed positionally here, whereas NextFilteredAction
        /// names it useFilter.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.PreviousEntryInBrowseList(true);
        }
    }
}
