/*
 * Registers the large editor command that deletes the current entry after confirmation;
 * DeleteAllowedCondition for ITermHit disables it. Execute stops at the first gate that fails. The
 * first gate is the active termbase's connection check, run with true. The second is a yes/no
 * question shown over the editor's native window. Only past both does it call DeleteEdit for 1 and
 * then 2.
 */
#region Usings directives

using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute(Id = "MultiTerm.EditDeleteAction",
                     Name = "Menu_Edit_Delete_Name",
                     Description = "Menu_Edit_Delete_Description",
                     Icon = "Edit_Delete_Icon",
                     Category = "Category_TermEditor",
                     TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
                     TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
                     Size = ActionSize.LargeWithText)]

    [Condition(typeof(DeleteAllowedCondition<ITermHit>), ConditionResult.Disable)]
    [Shortcut(Keys.Back | Keys.RButton | Keys.MButton | Keys.Shift | Keys.Space)]

    internal class EditDeleteAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            // A failed connection check returns before the service is fetched or the user is asked
            // anything.
            if (!TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, true))
                return;

            var service = Window.ServiceContext.GetService<ITermService>();

            // Only an explicit No cancels; any other dialog result lets the deletion go ahead. The
            // merge command differs here, since it proceeds only on Yes.
            if (DialogResult.No == GlobalServices.MessageService.AskYesNoQuestion(service.Context.Window.NativeWindow,
                                                                                PluginResources.Ask_Entry_Delete))
            {
                return;
            }

            service.DeleteEdit(1);
            service.DeleteEdit(2);
        }
        #endregion
    }
}
