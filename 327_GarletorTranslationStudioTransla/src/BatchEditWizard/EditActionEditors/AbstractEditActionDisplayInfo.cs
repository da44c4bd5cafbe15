/*
 * Provides shared editor logic for edit-action display infos: subclasses supply a display name, a
 * summary and a form factory, and this code shows that form as a modal dialog centred on its
 * owner. The dialog starts empty to create an action, or loaded with an existing action to edit
 * it.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
    using System.Windows.Forms;

    using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

    /// <summary>
    /// Abstract base class for the implementation of
    /// <see cref="IEditActionDisplayInfo"/> which provides common functionality.
    /// </summary>
    /// <typeparam name="TEditAction">The type of edit action that is supported.</typeparam>
    abstract class AbstractEditActionDisplayInfo<TEditAction> : IEditActionDisplayInfo
        where TEditAction : EditAction
    {
        #region IEditActionDisplayInfo Members

        public abstract string TypeDisplayName
        {
            get;
        }

        public abstract string GetDisplaySummaryString(EditAction editAction);

        protected abstract IEditActionForm CreateEditActionForm();

        public bool IsCompatible(EditAction editAction)
        {
            // True for TEditAction and its subclasses; false for null, since "is" never matches
            // null.
            return (editAction is TEditAction);
        }

        public EditAction DisplayEditor(IWin32Window ownerWindow)
        {
            // Null asks the form for a new action; the result is null on cancel or when no form is
            // created.
            return DisplayEditorCore(ownerWindow, null);
        }

        public bool DisplayEditor(IWin32Window ownerWindow, EditAction editAction)
        {
            EditAction newEditAction = DisplayEditorCore(ownerWindow, editAction);

            // Only reports whether the dialog was accepted; the action the form returns is
            // discarded here.
            return (newEditAction != null);
        }

        #endregion

        #region Private members

        private EditAction DisplayEditorCore(IWin32Window ownerWindow, EditAction editAction)
        {
            IEditActionForm form = CreateEditActionForm();

            // A subclass may return null to offer no editor; both DisplayEditor overloads then
            // report no result.
            if (form == null)
            {
                return null;
            }

            // Disposing the form frees its window whether the dialog was accepted or cancelled.
            using (form.Form)
            {
                form.EditAction = editAction;

                form.Form.StartPosition = FormStartPosition.CenterParent;

                DialogResult result = form.Form.ShowDialog(ownerWindow);

                if (result == DialogResult.OK)
                {
                    // Read after the dialog closes but before disposal, while the form is still
                    // usable.
                    return form.EditAction;
                }
            }

            return null;
        }

        #endregion
    }
}
