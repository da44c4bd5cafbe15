using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    /// <summary>
    /// The common part of the edit action display infos: an action of the type is created and edited in the type's
    /// editor form, shown as a dialog.
    /// </summary>
    /// <typeparam name="TEditAction">The type of edit action that is supported.</typeparam>
    internal abstract class AbstractEditActionDisplayInfo<TEditAction> : IEditActionDisplayInfo
        where TEditAction : EditAction
    {
        public abstract string TypeDisplayName { get; }

        public abstract string GetDisplaySummaryString(EditAction editAction);

        /// <summary>
        /// The action checked against the termbase now active, with what it no longer has taken out.
        /// </summary>
        public abstract TEditAction Validate(EditAction editAction);

        protected abstract IEditActionForm CreateEditActionForm(IWin32Window ownerWindow);

        public bool IsCompatible(EditAction editAction)
        {
            return editAction is TEditAction;
        }

        public EditAction DisplayEditor(IWin32Window ownerWindow)
        {
            return DisplayEditorCore(ownerWindow, null);
        }

        /// <summary>
        /// The action is edited in place; true means the user confirmed.
        /// </summary>
        public bool DisplayEditor(IWin32Window ownerWindow, EditAction editAction)
        {
            return DisplayEditorCore(ownerWindow, editAction) != null;
        }

        private EditAction DisplayEditorCore(IWin32Window ownerWindow, EditAction editAction)
        {
            IEditActionForm form = CreateEditActionForm(ownerWindow);
            if (form == null)
            {
                return null;
            }

            using (form.Form)
            {
                if (editAction != null)
                {
                    form.EditAction = editAction;
                }
                form.Form.StartPosition = FormStartPosition.CenterParent;
                return form.Form.ShowDialog(ownerWindow) == DialogResult.OK ? form.EditAction : null;
            }
        }
    }
}
