/*
 * Registers the F9 editor command, disabled unless MergeAllowedCondition allows it, which merges
 * entries after the user confirms. Execute returns early if the active termbase's connection check
 * fails. It then asks a yes/no question over the editor window and calls MergeEdit for 1 and then
 * 2 only when the answer is Yes.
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
    [StaticActionAttribute(Id = "MultiTerm.Studio.EditMergeAction",
                     Name = "Menu_Edit_Merge_Name",
                     Description = "Menu_Edit_Merge_Description",
                     Icon = "Edit_Merge_Icon",
                     Category = "Category_TermEditor",
                     TargetCommandBarSiteType = PluginTargetCommandBarSiteType.SimpleActionGroup,
                     TargetCommandBarSiteId = "MultiTerm.Studio.EditorView")]
    [Condition(typeof(MergeAllowedCondition), ConditionResult.Disable)]
    [Shortcut(Keys.F9)]
    internal class EditMergeAction : AbstractStaticAction
    {
        #region Method

        public override void Execute()
        {
            if (!TermbaseUtilities.CheckTermbaseConnection(MultiTermServices.TermbaseService.ActiveTermbase, true))
                return;

            var service = Window.ServiceContext.GetService<ITermService>();

            // The test is against Yes rather than No, so any result other than Yes cancels the
            // merge.
            if (DialogResult.Yes != GlobalServices.MessageService.AskYesNoQuestion(service.Context.Window.NativeWindow, PluginResources.Ask_Merge))
            {
                return;
            }

            // Both merge calls follow the single confirmation; there is no second prompt between
            // them.
            service.MergeEdit(1);
            service.MergeEdit(2);
        }
        #endregion
    }
}
