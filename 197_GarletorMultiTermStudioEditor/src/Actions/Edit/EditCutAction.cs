/*
 * Registers the Ctrl+X editor command, which forwards to the term service's EditCut. The nested
 * condition requires two markers in the editor status string: the selection rule used by copy plus
 * an editability check.
 */
#region Usings directives

using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using System;
using System.Windows.Forms;

#endregion

namespace Garletor.MultiTerm.Studio.Editor.Actions.Edit
{
    [StaticActionAttribute
    (
        Id = "MultiTerm.Studio.EditCutAction",
        Name = "Menu_Edit_Cut_Name",
        Description = "Menu_Edit_Cut_Description",
        Icon = "Edit_Cut_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(EditorCutCondition), ConditionResult.Disable)]
    [Shortcut(Keys.X | Keys.Control)]

    internal class EditCutAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            var service = Window.ServiceContext.GetService<ITermService>();
            service.EditCut();
        }

        #endregion

        public class EditorCutCondition : EditorEditCondition<ITermHit>
        {
            protected override bool IsEnabled(string status)
            {
                // Both substring tests run before the results are combined. For "editable
                // selection" each finds a match and cut is enabled. A status of "selection" alone
                // enables copy but leaves cut disabled.
                var isEditable = status.IndexOf("editable") != -1;
                var hasSelection = status.IndexOf("selection") != -1;
                return isEditable && hasSelection;
            }
        }
    }
}
