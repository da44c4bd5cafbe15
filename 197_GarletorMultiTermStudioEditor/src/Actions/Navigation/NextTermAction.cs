/*
 * Advances to the next term through the term service, under NextTermCondition, from the editor
 * view ribbon.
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
    /// LButton (1) | RButton (2) | MButton (4) is 7. Space (0x20) | 7 gives 0x27, which is
    /// Keys.Right, so with Alt the shortcut is Alt+Right.
    /// </summary>
    [StaticAction("MultiTerm.Studio.NextTermAction", 
        Name = "Menu_NextTerm_Name", 
        Description = "Menu_NextTerm_Description",
        Icon = "NextTerm_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Space | Keys.Alt | Keys.LButton | Keys.RButton | Keys.MButton)]
    [Condition(typeof(NextTermCondition))] 
    internal class NextTermAction : AbstractStaticAction
    {
        /// <summary>
        /// Term navigation goes through ITermService. Entry navigation uses ITermbaseService
        /// instead.
        /// </summary>
        public override void Execute()
        {
            var termService = Window.ServiceContext.GetService<ITermService>();
            termService.NextTerm();
        }
    }
}
