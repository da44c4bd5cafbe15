/*
 * Form that edits a change-field-value action, used through the IEditActionForm interface.
 */
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    public partial class ChangeFieldValueEditActionForm : Form, IEditActionForm
    {
        public ChangeFieldValueEditActionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the instance itself, so callers can show it directly.
        /// </summary>
        public Form Form
        {
            get { return this; }
        }
    }
}
