/*
 * Registers the F12 save command for the editor, disabled unless an editor of ITermHit is active.
 * The quick access toolbar places it after the start-edit command. Execute branches on the active
 * termbase's connection check. When the check passes, the edits for 1 and then 2 are saved; when
 * it fails, those same edits are cancelled instead.
 */
#region Usings directives

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute
    (
        Id = "MultiTerm.Studio.EditSaveAction",
        Name = "Menu_Edit_Save_Name",
        Description = "Menu_Edit_Save_Description",
        Icon = "Edit_Save_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
        Size = ActionSize.LargeWithText
    )]
    [Condition(typeof(ActiveEditorCondition<ITermHit>), ConditionResult.Disable)]
    [Shortcut(Keys.F12)]
    [RibbonQuickAccessToolbarLocationAttribute(Path = "", InsertAfter = "MultiTerm.EditStartAction")]
    internal class EditSaveAction : AbstractStaticAction
    {
        #region Method

        /// <summary>
        /// Save the changes, or cancel them when the termbase connection is lost
        /// </summary>
        public override void Execute()
        {
            var extend = Window.ServiceContext.GetService<ITermService>();
            // The return after the saves keeps the cancel calls below from running once the saves
            // have been issued.
            if (TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, true))
            {
                extend.SaveEdit(1);
                extend.SaveEdit(2);
                return;
            }

            // This branch runs only when the connection check returns false, and it cancels in the
            // same 1-then-2 order as the save path.
            extend.CancelEdit(1);
            extend.CancelEdit(2);
        }

        #endregion

    }
}
