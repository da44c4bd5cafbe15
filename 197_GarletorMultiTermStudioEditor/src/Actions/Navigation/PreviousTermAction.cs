/*
 * Steps back to the previous term through the term service, under PreviousTermCondition, from the
 * editor view ribbon.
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
    /// LButton (1) | MButton (4) | Space (0x20) is 0x25, which is Keys.Left. With Alt added, the
    /// shortcut is Alt+Left, the counterpart of next-term's Alt+Right.
    /// </summary>
    [StaticAction("MultiTerm.Studio.PreviousTermAction", 
        Name = "Menu_PreviousTerm_Name", 
        Description = "Menu_PreviousTerm_Description",
        Icon = "PreviousTerm_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Alt | Keys.LButton | Keys.MButton | Keys.Space)]
    [Condition(typeof(PreviousTermCondition))] 
    internal class PreviousTermAction : AbstractStaticAction
    {
        /// <summary>
        /// Calls ITermService.PreviousTerm. Entry navigation goes through ITermbaseService instead.
        /// </summary>
        public override void Execute()
        {
            var termService = Window.ServiceContext.GetService<ITermService>();
            termService.PreviousTerm();
        }
    }
}
