/*
 * Registers the Ctrl+Shift+P large editor command that prints the current entry;
 * PrintAllowedCondition for ITermHit disables it. It follows the same guard-then-call pattern as
 * the export command. A failed connection check on the active termbase ends Execute; otherwise the
 * term service's PrintEntry runs.
 */
#region Usings directives

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.PrintEntryAction",
                     Name = "Menu_PrintEntry_Name",
                     Description = "Menu_PrintEntry_Description",
                     Icon = "PrintEntry_Icon",
                     Category = "Category_TermEditor",
                     TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
                     TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
                     Size = ActionSize.LargeWithText)]
    [Condition(typeof(PrintAllowedCondition<ITermHit>), ConditionResult.Disable)]
    [Shortcut(Keys.P | Keys.Shift | Keys.Control)]

    internal class PrintEntryAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            if (!TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, true))
                return;

            var service = Window.ServiceContext.GetService<ITermService>();

            // PrintEntry takes no arguments, so the term service decides which entry is printed.
            service.PrintEntry();
        }
        #endregion
    }
}
