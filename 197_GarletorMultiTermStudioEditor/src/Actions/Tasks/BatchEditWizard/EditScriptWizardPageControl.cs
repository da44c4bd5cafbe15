/*
 * Wizard page where the user picks a filter and builds a list of edit actions, which can be saved
 * to or loaded from a script file with DataContractSerializer. The EditScript property is the
 * shared state. Its getter copies the current list and filter into the script, and its setter
 * pushes the actions back into the list. After a load, each search-and-replace action is run
 * through the editor's validation. The page then records the languages and fields that validation
 * took out, drops actions left with no fields, and warns the user about what was removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using Garletor.MultiTerm.TMO.Interop;
using Common = Garletor.MultiTerm.Core.Common;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    public partial class EditScriptWizardPageControl : UserControl, IWizardControl
    {
        private EditScript _editScript;

        private Common::DataContainers.TermbaseStatus _termbaseStatus;

        public Common::DataContainers.TermbaseStatus TermBaseStatus
        {
            get { return _termbaseStatus; }
            set { _termbaseStatus = value; }
        }

        public EditScriptWizardPageControl()
        {
            InitializeComponent();
            // Fills the filter combo box before the page is used, so SelectedFilter can be read.
            _filterSelectControl.LoadComboBox();
            _loadButton.Click += _loadButton_Click;
            _saveButton.Click += _saveButton_Click;
        }

        internal bool ValidateInput()
        {
           // Reading EditScript here also refreshes its actions from the list control.
           if (EditScript.Actions.Count == 0)
            {
                GlobalServices.MessageService.ShowInformation(PluginResources.EditScriptWizardPageControl_Validation_NeedAtLeastOneEditAction);
                return false;
            }
            return (true);
        }

        public EditScript EditScript
        {
            get
            {
                // Created lazily. Every read then overwrites Actions with the list control's
                // current contents.
                if (_editScript == null)
                {
                    _editScript = new EditScript();
                }
                _editScript.Actions = _editActionListControl.EditActions;
                IFilterDefinition filterDefinition = _filterSelectControl.SelectedFilter;
                // A null selection keeps the filter already on the script, such as one loaded from
                // a file, rather than clearing it.
                if (filterDefinition != null)
                {
                    _editScript.Filter = filterDefinition;
                }
                return _editScript;
            }
            set
            {
                _editScript = value;
                // The value must be non-null, since its Actions are read straight away.
                _editActionListControl.EditActions = _editScript.Actions;
            }
        }

        void _saveButton_Click(object sender, EventArgs e)
        {
            SaveEditScript();
        }

        private void SaveEditScript()
        {
            EditScript editScript = EditScript;

            if (editScript == null)
            {
                return;
            }

            if ((editScript.Actions == null) || (editScript.Actions.Count == 0))
            {
                GlobalServices.MessageService.ShowInformation(this, PluginResources.EditScriptWizardPageControl_Validation_CannotSaveIfNoActionsInList);
                return;
            }

            // Null when the user cancels the dialog, so nothing is written.
            var filename = PathBatchEdit("save");

            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            var ds = new DataContractSerializer(typeof(EditScript));

            try
            {
                // FileMode.Create overwrites an existing file of the same name.
                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    ds.WriteObject(fs, editScript);
                }
            }
            catch (Exception ex)
            {
                // Write failures are reported to the user and not rethrown.
                GlobalServices.MessageService.ShowError(this, ex, PluginResources.EditScriptWizardPageControl_ErrorSavingScript);
            }
        }

        void _loadButton_Click(object sender, EventArgs e)
        {
            LoadEditScript();
        }

        private void LoadEditScript()
        {
            var filename = PathBatchEdit("load");

            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            try
            {              
                var ds = new DataContractSerializer(typeof(EditScript));
                using (var fs = new FileStream(filename, FileMode.Open))
                {
                    EditScript es = (EditScript)ds.ReadObject(fs);
                    // Goes through the property setter, so the list control shows the loaded
                    // actions.
                    EditScript = es;
                }
            }
            catch (Exception ex)
            {
                GlobalServices.MessageService.ShowError(this, ex, PluginResources.EditScriptWizardPageControl_Validation_CannotLoad_FileInvalid);
            }

            //filter the specific languages and fields
            ValidateLoadEditActions(EditScript.Actions);
            _editActionListControl.EditActions = EditScript.Actions;
        }

        private void ValidateLoadEditActions(List<EditAction> listActions)
        {

            List<string> invalidLanguage = new List<string>();
            List<string> invalidFields = new List<string>();

            // Iterates over a copy so that removing entries from listActions does not disturb the
            // enumeration.
            List<EditAction> listActionsToCopy = new List<EditAction>(listActions);

            foreach (var item in listActionsToCopy)
            {
                // Exact type comparison, so only actions whose runtime type is exactly
                // EditActionSearchReplace are checked; all others pass through untouched.
                if (item.GetType() == typeof(EditActionSearchReplace))
                {
                    EditActionSearchReplace editActionSearchReplace = (EditActionSearchReplace)item;
                    ValidateSearchReplaceAction(invalidLanguage, invalidFields, editActionSearchReplace);
                    
                    var sum = editActionSearchReplace.Fields.Values.Sum(x => x.Count);
                    // An action scoped to selected fields is removed once no field names remain
                    // under any key. Entire-entry actions are kept regardless.
                    if (sum == 0 && editActionSearchReplace.EntireEntry == false)
                        listActions.Remove(editActionSearchReplace);
                }
            }

            // When no action survives, only this warning is shown and the list of invalid items is
            // not reported.
            if (listActions.Count == 0)
            {
                MessageBox.Show(PluginResources.Edit_Script_No_Script_Load,
                    PluginResources.Edit_Script_Dialog_Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            if (invalidLanguage.Count != 0 || invalidFields.Count != 0)
            {
                StringBuilder messageBoxString = new StringBuilder();

                messageBoxString.Append(PluginResources.Edit_Script_Incomplete_Script_Load);

                if (invalidLanguage.Count != 0)
                {
                    messageBoxString.AppendLine(PluginResources.Edit_Script_Text_Languages)
                        .AppendLine(string.Join(", ", invalidLanguage.ToArray()));
                }
                if (invalidFields.Count != 0)
                {
                    messageBoxString.AppendLine(PluginResources.Edit_Script_Text_Fields)
                        .AppendLine(string.Join(", ", invalidFields.ToArray()));
                }

                MessageBox.Show(messageBoxString.ToString(),
                    PluginResources.Edit_Script_Dialog_Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void ValidateSearchReplaceAction(List<string> languages, List<string> fields, EditActionSearchReplace action)
        {
            // Both dictionaries are captured before validation so InvalidItems can compare them
            // with the action's collections afterwards.
            Dictionary<string, List<string>> currentLanguages = action.Languages;
            Dictionary<string, List<string>> currentFields = action.Fields;

            var searchForm = new EditActionEditors.SearchReplaceEditActionDisplayInfo();
            EditActionSearchReplace tempaction = searchForm.Validate(action);

            InvalidItems(action.Languages, currentLanguages, languages, action.EntireEntry);
            InvalidItems(action.Fields, currentFields, fields, action.EntireEntry);

        }

        /// <summary>
        /// Replaces each itemsBefore[key] with the entries absent from itemsAfter[key], and appends
        /// those names to invalidItems unless already present. Every key of itemsBefore must also
        /// exist in itemsAfter, or the indexer throws. Example: before "en" → [Definition, Note]
        /// and after "en" → [Definition] leave before "en" → [Note] and add "Note". Nothing changes
        /// when entireEntry is true.
        /// </summary>
        private void InvalidItems(Dictionary<string, List<string>> itemsAfter, Dictionary<string, List<string>> itemsBefore, List<string> invalidItems, bool entireEntry)
        {
            List<string> keys = itemsBefore.Keys.ToList();

            foreach (var key in keys)
            {
                if (!entireEntry)
                {
                    itemsBefore[key] = itemsBefore[key].FindAll(x => itemsAfter[key].Contains(x) == false);
                    invalidItems.AddRange(itemsBefore[key].Except(invalidItems));
                }
            }
        }

        private string PathBatchEdit(string action)
        {
            FileDialog fileDialog;

            // Only "save" and "load" open a dialog; any other value returns null.
            switch (action)
            {
                case "save":
                    fileDialog = new SaveFileDialog();
                    break;

                case "load":
                    fileDialog = new OpenFileDialog();
                    break;

                default:
                    return null;
            }

            var sdlmt = "sdlmt.batchedit";

            // The filter text comes from a resource format with the batch-edit extension inserted.
            fileDialog.Filter = String.Format(string.Format(ResourceLibrary.GetString("BatchEditScripts"), sdlmt));
            if (DialogResult.OK != fileDialog.ShowDialog())
            {
                return null;
            }

            return fileDialog.FileName;
        }
    }
}
