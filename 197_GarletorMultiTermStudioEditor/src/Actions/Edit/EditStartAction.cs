/*
 * Registers the F2 command that puts the editor into edit mode, disabled unless
 * EditAllowedCondition allows it. The quick access toolbar places it after the add command.
 * Execute fetches the term service and calls StartEdit for 1 and then 2.
 */
#region Usings directives

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System.Windows.Forms;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
     [StaticActionAttribute
    (
        Id = "MultiTerm.EditStartAction",
        Name = "Menu_Edit_Start_Name",
        Description = "Menu_Edit_Start_Description",
        Icon = "Edit_Start_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView",
        Size = ActionSize.LargeWithText
    )]
    [Condition(typeof(EditAllowedCondition), ConditionResult.Disable)]
    [Shortcut(Keys.F2)]
    [RibbonQuickAccessToolbarLocationAttribute(Path = "", InsertAfter = "MultiTerm.Studio.EditAddAction")]
    internal class EditStartAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            // No connection check runs here, unlike the save, delete and merge commands. Whether
            // editing may start depends only on the condition attribute.
            var service = Window.ServiceContext.GetService<ITermService>();
            service.StartEdit(1);
            service.StartEdit(2);
        }
        #endregion
    }
}
