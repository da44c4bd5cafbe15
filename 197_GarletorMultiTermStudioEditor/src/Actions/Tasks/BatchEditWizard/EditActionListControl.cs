/*
 * The control keeps its own copy of the actions and rebuilds the list box from it after every
 * change, so row i of the list box is always _editActions[i]. Each action is matched to its editor
 * by type through the static display infos, and new actions always come from the first one.
 * EditActions copies in both directions, so a caller changes the control's actions only by setting
 * the property. The buttons are enabled again from the selection and the count after every
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    /// <summary>
    /// The edit actions of a batch edit script, in the order they run, each shown by its display info's summary; new
    /// actions are made, and listed ones edited, in their editors.
    /// </summary>
    public class EditActionListControl : UserControl
    {
        /// <summary>
        /// An action that none of these accepts is still listed, under its type name, but Edit does
        /// nothing for it.
        /// </summary>
        private static readonly IEditActionDisplayInfo[] DisplayInfos = { new SearchReplaceEditActionDisplayInfo() };

        private readonly ListBox _listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button _addButton = new Button { Text = PluginResources.EditActionListControl_Add, Name = "_addButton" };
        private readonly Button _editButton = new Button { Text = PluginResources.EditActionListControl_Edit, Name = "_editButton" };
        private readonly Button _deleteButton = new Button { Text = PluginResources.EditActionListControl_Delete, Name = "_deleteButton" };
        private readonly Button _deleteAllButton = new Button { Text = PluginResources.EditActionListControl_DeleteAll, Name = "_deleteAllButton" };
        private List<EditAction> _editActions = new List<EditAction>();

        public EditActionListControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 90 };
            buttons.Controls.AddRange(new Control[] { _addButton, _editButton, _deleteButton, _deleteAllButton });
            Controls.Add(_listBox);
            Controls.Add(buttons);

            _addButton.Click += (sender, e) => AddAction();
            _editButton.Click += (sender, e) => EditSelectedAction();
            _listBox.DoubleClick += (sender, e) => EditSelectedAction();
            _deleteButton.Click += (sender, e) => DeleteSelectedAction();
            _deleteAllButton.Click += (sender, e) => DeleteAllActions();
            _listBox.SelectedIndexChanged += (sender, e) => UpdateButtons();
            UpdateButtons();
        }

        /// <summary>The actions in the list, in the order they run.</summary>
        public List<EditAction> EditActions
        {
            // Copies only the list: adding to or removing from the result leaves the control
            // alone, but the actions are the same objects the control holds.
            get { return new List<EditAction>(_editActions); }
            set
            {
                // Null is taken as an empty script.
                _editActions = value == null ? new List<EditAction>() : new List<EditAction>(value);
                RefreshList();
            }
        }

        private static IEditActionDisplayInfo DisplayInfo(EditAction editAction)
        {
            return DisplayInfos.FirstOrDefault(info => info.IsCompatible(editAction));
        }

        private void AddAction()
        {
            // The wizard's form owns the dialog, which returns null when the user cancels, and
            // then nothing is added.
            EditAction editAction = DisplayInfos[0].DisplayEditor(FindForm());
            if (editAction != null)
            {
                _editActions.Add(editAction);
                RefreshList();
                // The new action is last, so the last row is selected.
                _listBox.SelectedIndex = _editActions.Count - 1;
            }
        }

        private void EditSelectedAction()
        {
            int index = _listBox.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            IEditActionDisplayInfo displayInfo = DisplayInfo(_editActions[index]);
            // The editor changes the action object in place, so a confirmed edit only needs the
            // summaries rebuilt.
            if (displayInfo != null && displayInfo.DisplayEditor(FindForm(), _editActions[index]))
            {
                RefreshList();
                // Rebuilding clears the list box and its selection, so the row is selected again.
                _listBox.SelectedIndex = index;
            }
        }

        private void DeleteSelectedAction()
        {
            int index = _listBox.SelectedIndex;
            // Without a selected row the question isn't asked.
            if (index >= 0 && GlobalServices.MessageService.AskYesNoQuestion(this, PluginResources.EditActionListControl_ConfirmDeleteSelectedAction) == DialogResult.Yes)
            {
                _editActions.RemoveAt(index);
                // The rebuild clears the selection, so Edit and Delete stay disabled until another
                // row is picked.
                RefreshList();
            }
        }

        private void DeleteAllActions()
        {
            if (_editActions.Count > 0 && GlobalServices.MessageService.AskYesNoQuestion(this, PluginResources.EditActionListControl_ConfirmDeleteAll) == DialogResult.Yes)
            {
                _editActions.Clear();
                RefreshList();
            }
        }

        private void RefreshList()
        {
            // The list box is rebuilt in full so that its rows keep the order and the indexes of
            // _editActions.
            _listBox.Items.Clear();
            foreach (EditAction editAction in _editActions)
            {
                IEditActionDisplayInfo displayInfo = DisplayInfo(editAction);
                _listBox.Items.Add(displayInfo != null ? displayInfo.GetDisplaySummaryString(editAction) : editAction.GetType().Name);
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // Edit and Delete need a selected row; Delete all needs at least one action.
            _editButton.Enabled = _deleteButton.Enabled = _listBox.SelectedIndex >= 0;
            _deleteAllButton.Enabled = _editActions.Count > 0;
        }
    }
}
