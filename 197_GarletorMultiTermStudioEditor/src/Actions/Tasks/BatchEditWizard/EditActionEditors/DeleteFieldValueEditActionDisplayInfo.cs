/*
 * Supplies the wizard's display text for the delete-field-value edit action. The summary is just
 * the type name, and CreateEditActionForm returns null instead of an editor form.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    internal class DeleteFieldValueEditActionDisplayInfo :
        AbstractEditActionDisplayInfo<EditActionDeleteFieldValue>
    {
        public override string TypeDisplayName
        {
            get { return PluginResources.DeleteFieldValueEditActionDisplayInfo_TypeDisplayName; }
        }

        public override string GetDisplaySummaryString(EditAction editAction)
        {
            EditActionDeleteFieldValue action = (EditActionDeleteFieldValue)editAction;
            return PluginResources.DeleteFieldValueEditActionDisplayInfo_TypeDisplayName;
        }

        protected override IEditActionForm CreateEditActionForm(IWin32Window ownerWindow)
        {
            return null;
        }
    }
}
