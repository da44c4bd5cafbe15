/*
 * Supplies the display text for the delete-terms edit action. The type name serves both as the
 * label and as the summary, with no detail from the action itself.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    internal class DeleteTermsDisplayInfo : AbstractEditActionDisplayInfo<EditActionDeleteTerms>
    {
        public override string TypeDisplayName
        {
            get { return PluginResources.DeleteTermsDisplayInfo_TypeDisplayName; }
        }

        public override string GetDisplaySummaryString(EditAction editAction)
        {
            return PluginResources.DeleteTermsDisplayInfo_TypeDisplayName;
        }
    }
}
