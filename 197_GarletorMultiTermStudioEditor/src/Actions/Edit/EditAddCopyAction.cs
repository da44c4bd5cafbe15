/*
 * Registers the F8 editor command, disabled unless AddCopyAllowedCondition allows it, which starts
 * an add-copy edit based on the term service's active entry. It reads the active entry first. It
 * asks the term service to open a term window only when the active termbase's connection check
 * passes. It then calls AddCopyEdit for 1 and then 2 with that same entry.
 */
#region Usings directives

using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute(Id = "MultiTerm.EditAddCopyAction",
        Name = "Menu_Edit_AddCopy_Name",
        Description = "Menu_Edit_AddCopy_Description",
        Icon = "Edit_AddCopy_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView")]
    [Condition(typeof(AddCopyAllowedCondition), ConditionResult.Disable)]
    [ShortcutAttribute(Keys.F8)]
    internal class EditAddCopyAction : AbstractStaticAction
    {
        #region Implementation of IAction

        public override void Execute()
        {
            ITermService service = Window.ServiceContext.GetService<ITermService>();
            // The entry is captured before RequestOpenTermWindow runs, so both AddCopyEdit calls
            // receive the entry that was active when the command started.
            IEntry active = service.ActiveEntry;

            // The connection check is called with false. When it does not return true, the window
            // request is skipped, but the AddCopyEdit calls below still run.
            if (TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, false) == true)
            {
                service.RequestOpenTermWindow(null,true);
            }

            service.AddCopyEdit(1, active);
            service.AddCopyEdit(2, active);
        }

        #endregion
    }
}
