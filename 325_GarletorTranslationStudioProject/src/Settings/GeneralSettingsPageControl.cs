/*
 * Shows the file types of a profile as a checked list, where each check is the type's Enabled flag
 * and the row order can be changed. The user can remove a type or add back one of the missing
 * standard types. LoadFilterConfiguration must be called first: it builds the rows and the map
 * from each row to its profile item, which every later action looks up. The control changes the
 * list and the Enabled flags itself and reports moves, removals and additions through events; a
 * RemovingFilterDefinition handler can veto a removal by setting Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Lists the file types in the order they are tried: a file type checked is enabled; they can be moved up and
    /// down, removed (once the page agrees) and the removed ones added again.
    /// </summary>
    public class GeneralSettingsPageControl : UserControl
    {
        private readonly ListView _fileTypesListView = new ListView
        {
            Name = "fileTypesListView", Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, CheckBoxes = true, FullRowSelect = true,
            HideSelection = false, MultiSelect = false
        };
        private readonly ComboBox _missingComboBox = new ComboBox { Name = "missingComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly Button _addButton = new Button { Name = "addButton", Text = "Add", AutoSize = true };
        private readonly Button _removeButton = new Button { Name = "removeButton", Text = "Remove", AutoSize = true };
        private readonly Button _moveUpButton = new Button { Name = "moveUpButton", Text = "Move Up", AutoSize = true };
        private readonly Button _moveDownButton = new Button { Name = "moveDownButton", Text = "Move Down", AutoSize = true };
        /// <summary>
        /// Maps each row to its profile item; rows and entries are added and removed together.
        /// </summary>
        private readonly Dictionary<ListViewItem, FileTypeDefinitionProfileItem> _items = new Dictionary<ListViewItem, FileTypeDefinitionProfileItem>();
        private List<IFileTypeDefinition> _missingFileTypes = new List<IFileTypeDefinition>();
        /// <summary>
        /// True while rows are rebuilt, moved or added, so the check events WinForms raises at
        /// those times do not overwrite the definitions' Enabled flags.
        /// </summary>
        private bool _loading;

        public GeneralSettingsPageControl(ISettingsPageSite site)
        {
            _fileTypesListView.Columns.Add("Name", 200);
            _fileTypesListView.Columns.Add("Extensions", 150);
            _fileTypesListView.Columns.Add("Id", 150);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { _moveUpButton, _moveDownButton, _removeButton, _missingComboBox, _addButton });
            Controls.Add(_fileTypesListView);
            Controls.Add(buttons);
            _fileTypesListView.ItemChecked += (sender, e) =>
            {
                // Only rows known to the map are written through, and the check state goes
                // straight into the definition's information.
                if (!_loading && _items.TryGetValue(e.Item, out var item))
                {
                    item.FileTypeDefinition.FileTypeInformation.Enabled = e.Item.Checked;
                }
            };
            _moveUpButton.Click += (sender, e) => MoveSelected(-1);
            _moveDownButton.Click += (sender, e) => MoveSelected(1);
            _removeButton.Click += (sender, e) => RemoveSelected();
            _addButton.Click += (sender, e) => AddMissing();
        }

        public event EventHandler<FilterDefinitionEventArgs> FilterDefinitionAdded;
        public event EventHandler<FilterDefinitionEventArgs> FilterDefinitionMoved;
        public event EventHandler<FilterDefinitionEventArgs> FilterDefinitionRemoved;
        public event EventHandler<FilterDefinitionCancelEventArgs> RemovingFilterDefinition;

        /// <summary>
        /// Lists the file types of the profile items and offers the missing ones to be added again.
        /// </summary>
        public void LoadFilterConfiguration(List<FileTypeDefinitionProfileItem> fileTypeDefinitionProfileItems, ISettingsBundle settingsBundle,
            IFileTypeManager fileTypeManager, List<IFileTypeDefinition> missingStandardFileTypeDefinitions)
        {
            _loading = true;
            _fileTypesListView.Items.Clear();
            _items.Clear();
            foreach (var item in fileTypeDefinitionProfileItems)
            {
                _fileTypesListView.Items.Add(CreateListViewItem(item));
            }
            // The caller's list is kept by reference, so changes that its owner or an event
            // handler makes to it appear the next time LoadMissing runs.
            _missingFileTypes = missingStandardFileTypeDefinitions;
            LoadMissing();
            _loading = false;
        }

        private FilterDefinitionListViewItem CreateListViewItem(FileTypeDefinitionProfileItem item)
        {
            var listViewItem = CreateFilterDefinitionListViewItem(item.FileTypeDefinition.FileTypeInformation);
            listViewItem.Checked = item.FileTypeDefinition.FileTypeInformation.Enabled;
            // The profile item keeps a reference to its own row as well.
            item.FilterDefinitionListViewItem = listViewItem;
            _items[listViewItem] = item;
            return listViewItem;
        }

        /// <summary>
        /// The list's row of a file type: name, extensions and id.
        /// </summary>
        protected virtual FilterDefinitionListViewItem CreateFilterDefinitionListViewItem(IFileTypeInformation information)
        {
            // Falls back to the definition id when the type has no name.
            return new FilterDefinitionListViewItem(information.FileTypeName?.Content ?? information.FileTypeDefinitionId.Id,
                information.FileDialogWildcardExpression, information.FileTypeDefinitionId.Id);
        }

        protected ListView FileTypesListView => _fileTypesListView;

        private void LoadMissing()
        {
            _missingComboBox.Items.Clear();
            foreach (var definition in _missingFileTypes)
            {
                _missingComboBox.Items.Add(definition.FileTypeInformation.FileTypeDefinitionId.Id);
            }
            // Add is enabled only while some missing type is offered.
            _addButton.Enabled = _missingComboBox.Items.Count > 0;
        }

        private void MoveSelected(int offset)
        {
            if (_fileTypesListView.SelectedItems.Count == 0)
            {
                return;
            }
            var listViewItem = _fileTypesListView.SelectedItems[0];
            int from = listViewItem.Index;
            // The offset is -1 for up and 1 for down; a move past either end does nothing (moving
            // the first row up gives -1, so it returns).
            int to = from + offset;
            if (to < 0 || to >= _fileTypesListView.Items.Count)
            {
                return;
            }
            // The row is taken out, put back at its new index and selected again, while the guard
            // keeps this from touching Enabled; listeners then get the old and new index.
            _loading = true;
            _fileTypesListView.Items.RemoveAt(from);
            _fileTypesListView.Items.Insert(to, listViewItem);
            listViewItem.Selected = true;
            _loading = false;
            FilterDefinitionMoved?.Invoke(this, new FilterDefinitionEventArgs(_items[listViewItem], from, to));
        }

        private void RemoveSelected()
        {
            if (_fileTypesListView.SelectedItems.Count == 0)
            {
                return;
            }
            var listViewItem = _fileTypesListView.SelectedItems[0];
            var item = _items[listViewItem];
            var removing = new FilterDefinitionCancelEventArgs(item);
            // Handlers may set Cancel to keep the row; with no handler, the removal goes ahead.
            RemovingFilterDefinition?.Invoke(this, removing);
            if (removing.Cancel)
            {
                return;
            }
            int index = listViewItem.Index;
            _fileTypesListView.Items.Remove(listViewItem);
            _items.Remove(listViewItem);
            // Both indexes carry the position the row had. The missing list is reloaded after the
            // handlers have run, so a type they put back into it is offered.
            FilterDefinitionRemoved?.Invoke(this, new FilterDefinitionEventArgs(item, index, index));
            LoadMissing();
        }

        private void AddMissing()
        {
            // Looks up the chosen id in the missing list; with nothing selected no definition
            // matches, and nothing is added.
            var definition = _missingFileTypes.FirstOrDefault(missing => missing.FileTypeInformation.FileTypeDefinitionId.Id == (string)_missingComboBox.SelectedItem);
            if (definition == null)
            {
                return;
            }
            var item = new FileTypeDefinitionProfileItem { FileTypeDefinition = definition };
            // The new row goes at the end, and its index is taken before adding it; the event
            // sends this index with -1 as the former position.
            int index = _fileTypesListView.Items.Count;
            _loading = true;
            _fileTypesListView.Items.Add(CreateListViewItem(item));
            _loading = false;
            FilterDefinitionAdded?.Invoke(this, new FilterDefinitionEventArgs(item, -1, index));
            // This is set after the Added handlers have run and outside the guard, so the row
            // shows the definition's Enabled state from then on.
            _fileTypesListView.Items[index].Checked = definition.FileTypeInformation.Enabled;
            LoadMissing();
        }
    }
}
