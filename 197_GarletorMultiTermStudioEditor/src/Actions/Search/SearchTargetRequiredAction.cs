/*
 * Toggles the termbase service's TargetRequired flag from the ribbon or with Ctrl+T. The action is
 * declared with the check style and is enabled whenever ActiveTermbaseCondition holds.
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
    /// ActionStyle.Check declares a check-style action. This class holds no checked state of its
    /// own; the value it changes lives in the termbase service.
    /// </summary>
    [StaticAction("MultiTerm.Studio.SearchTargetRequiredAction", 
        Name = "Menu_SearchTargetRequired_Name", 
        Description = "Menu_SearchTargetRequired_Description",
        Style = ActionStyle.Check,
        Icon = "SearchTargetRequired_Icon", 
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Ribbon,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [ShortcutAttribute(Keys.Control | Keys.T)]
    [Condition(typeof(ActiveTermbaseCondition))] // can always toggle target required
    internal class SearchTargetRequiredAction : AbstractStaticAction
    {
        /// <summary>
        /// Reads and writes the flag on the same service instance. For example, true becomes false
        /// and false becomes true, so two runs in a row restore the starting value.
        /// </summary>
        public override void Execute()
        {
            // Toggle the currently value of the TargetRequired flag
            var termbaseService = Window.ServiceContext.GetService<ITermbaseService>();
            termbaseService.TargetRequired = !termbaseService.TargetRequired;
        }
    }
}
