/*
 * Registers the Ctrl+Shift+X large editor command that exports the current entry, enabled through
 * CanExportTermCondition. Execute runs the active termbase's connection check with true and
 * returns without exporting if it fails. Otherwise it calls the term service's ExportEntry, which
 * takes no arguments, so what is exported depends on the service's own state.
 */
#region Usings directives

using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute(Id = "MultiTerm.Studio.ExportEntryAction",
                     Name = "Menu_ExportEntry_Name",
                     Description = "Menu_ExportEntry_Description",
                     Icon = "ExportEntry_Icon",
                     Category = "Category_TermEditor",
                     TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
                     TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
                     Size = ActionSize.LargeWithText)]
    [Condition(typeof(CanExportTermCondition), ConditionResult.Disable)]
    [Shortcut(Keys.X | Keys.Shift | Keys.Control)]
    internal class ExportEntryAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            // The service is fetched only after this check, so a failed connection skips the
            // service lookup as well.
            if (!TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, true))
                return;

            var service = Window.ServiceContext.GetService<ITermService>();

            service.ExportEntry();
        }
        #endregion
    }
}
