/*
 * Moves to the previous entry in the browse list, with no filter applied, from the editor view
 * ribbon. It is enabled whenever ActiveTermbaseCondition holds.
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
    /// Space (0x20) | MButton (4) | RButton (2) is 0x26, which is Keys.Up. With Alt added, the
    /// binding is Alt+Up, the counterpart of next-entry's Alt+Down.
    /// </summary>
    [StaticAction("MultiTerm.Studio.PreviousEntryAction", 
        Name = "Menu_PreviousEntry_Name", 
        Description = "Menu_PreviousEntry_Description",
        Icon = "PreviousEntry_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Space | Keys.Alt | Keys.MButton | Keys.RButton)]
    [Condition(typeof(ActiveTermbaseCondition))]
    internal class PreviousEntryAction : AbstractStaticAction
    {
        /// <summary>
        /// false selects the unfiltered walk. PreviousFilteredAction passes true to the same
        /// method.
        /// </summary>
        public override void Execute()
        {
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.PreviousEntryInBrowseList(false);
        }
    }
}
