/*
 * Registers the Ctrl+C editor command, which hands copying to the term service's EditCopy. Its
 * nested condition enables the command only when the editor status string passed to IsEnabled
 * contains "selection".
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
        Id = "MultiTerm.Studio.EditCopyAction",
        Name = "Menu_Edit_Copy_Name",
        Description = "Menu_Edit_Copy_Description",
        Icon = "Edit_Copy_Icon",
        Category = "Category_TermEditor",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
        TargetCommandBarSiteId = "MultiTerm.Studio.EditorView"
    )]
    [Condition(typeof(EditorCopyCondition), ConditionResult.Disable)]
    [Shortcut(Keys.C | Keys.Control)]
    internal class EditCopyAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            var service = Window.ServiceContext.GetService<ITermService>();
            service.EditCopy();
        }
        #endregion

        public class EditorCopyCondition : EditorEditCondition<ITermHit>
        {
            protected override bool IsEnabled(string status)
            {
                // A plain substring test: a status such as "editable selection" finds a match and
                // enables copy. An empty status returns -1 and leaves the command disabled.
                return status.IndexOf("selection") != -1;
            }
        }
    }
}
