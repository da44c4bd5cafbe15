/*
 * Gives the batch edit wizard the display name and summary text for a change-field-value edit
 * action, and creates the form that edits it. The summary is built from a fixed resource text
 * only.
 */
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using System.Text;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    internal class ChangeFieldValueEditActionDisplayInfo : AbstractEditActionDisplayInfo<EditActionChangeFieldValue>
    {
        public override string TypeDisplayName
        {
            get { return PluginResources.ChangeFieldValueEditActionDisplayInfo_TypeDisplayName; }
        }
       
        public override string GetDisplaySummaryString(EditAction editAction)
        {
            // The cast throws InvalidCastException for any action that is not an
            // EditActionChangeFieldValue.
            EditActionChangeFieldValue action = (EditActionChangeFieldValue)editAction;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(PluginResources.ChangeFieldValueEditActionDisplayInfo_DisplayStringFormat);
            return sb.ToString();
        }

        protected override IEditActionForm CreateEditActionForm(IWin32Window ownerWindow)
        {
            // The owner window is not used, and each call returns a new form.
            return new ChangeFieldValueEditActionForm();
        }
    }
}
