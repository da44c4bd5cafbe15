/*
 * Registers the Ctrl+Shift+C editor command, which asks the term service to copy a field through
 * EditCopyField. The nested condition checks the editor status string for "hover" instead of a
 * selection, and enables the command only while that marker is present.
 */
#region Usings directives

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System;
using System.Windows.Forms;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute
    (
        Id = "MultiTerm.Studio.EditCopyFieldAction",
        Name = "Menu_Edit_Copy_Field_Name",
        Description = "Menu_Edit_Copy_Field_Description",
        Icon = "Edit_Copy_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(EditorCopyFieldCondition), ConditionResult.Disable)]
    [Shortcut(Keys.C | Keys.Control | Keys.Shift)]
    internal class EditCopyFieldAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            var service = Window.ServiceContext.GetService<ITermService>();
            service.EditCopyField();
        }
        #endregion

        public class EditorCopyFieldCondition : EditorEditCondition<ITermHit>
        {
            protected override bool IsEnabled(string status)
            {
                // Example: "editable hover" gives an index of 9 and enables the command. "editable
                // selection" gives -1 and disables it, even though the plain copy command would be
                // enabled for that status.
                return status.IndexOf("hover") != -1;
            }
        }
    }
}
