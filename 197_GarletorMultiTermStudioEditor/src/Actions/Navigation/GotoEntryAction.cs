/*
 * Jumps to an entry by ID from the editor view ribbon or with Ctrl+G, under CanGotoEntryCondition.
 * The jump is done as a search through the termbase service.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Navigation
{
    [StaticAction("MultiTerm.Studio.GotoEntryAction", 
        Name = "Menu_GotoEntry_Name", 
        Description = "Menu_GotoEntry_Description",
        Icon = "GotoEntry_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control | Keys.G)]
    [Condition(typeof(CanGotoEntryCondition))] 
    internal class GotoEntryAction : AbstractStaticAction
    {
        /// <summary>
        /// SearchEntryId is called with no arguments, so the entry ID to go to has to come from the
        /// termbase service, not from this action.
        /// </summary>
        public override void Execute()
        {
            // Goto entry is basically a search
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.SearchEntryId();
        }
    }
}
