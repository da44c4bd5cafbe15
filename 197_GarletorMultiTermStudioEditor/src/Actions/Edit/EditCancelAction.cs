/*
 * Registers a cancel command for the editor view that discards the current edits; it is bound to
 * Shift+Escape and disabled unless an editor of ITermHit is active. It runs the active termbase's
 * connection check with true, then asks the term service to cancel the edit for 1 and then 2.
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
    /// <summary>
    /// The quick access toolbar attribute places this command directly after the save command's id.
    /// </summary>
    [StaticActionAttribute
    (
        Id = "MultiTerm.Studio.EditCancelAction",
        Name = "Menu_Edit_Cancel_Name",
        Description = "Menu_Edit_Cancel_Description",
        Icon = "Edit_Cancel_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(ActiveEditorCondition<ITermHit>), ConditionResult.Disable)]
    [Shortcut(Keys.Escape | Keys.Shift)] //Escape handled by parent editor control
    [RibbonQuickAccessToolbarLocationAttribute(Path = "", InsertAfter = "MultiTerm.Studio.EditSaveAction")]
    internal class EditCancelAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            // The check's result is not used here, so the CancelEdit calls happen whether it
            // passes or not.
            TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, true);
            var service = Window.ServiceContext.GetService<ITermService>();
            service.CancelEdit(1);
            service.CancelEdit(2);
        }
        #endregion
    }
}
