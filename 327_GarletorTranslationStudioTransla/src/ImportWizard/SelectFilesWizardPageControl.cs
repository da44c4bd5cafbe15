/*
 * Keeps the list of files the import wizard imports. The add button opens a multi-select file
 * dialog and appends each chosen path not already listed, the remove button drops the selected
 * rows, and ImportFiles reads the list back as strings in its order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	/// <summary>
	/// The import wizard's list of the files to import, with buttons to add files and remove the selected ones.
	/// </summary>
	internal class SelectFilesWizardPageControl : UserControl, IWizardControl
	{
		private readonly ListBox _filesListBox;

		public SelectFilesWizardPageControl()
		{
			_filesListBox = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, HorizontalScrollbar = true };
			var addButton = new Button { Text = StringResources.TranslationMemoryImportWizard_SelectFilesPage_Add, AutoSize = true };
			var removeButton = new Button { Text = StringResources.TranslationMemoryImportWizard_SelectFilesPage_Remove, AutoSize = true };
			addButton.Click += AddButton_Click;
			removeButton.Click += (sender, e) =>
			{
				// The selection is copied to a list first, because removing items changes
				// SelectedItems while it is being walked.
				foreach (object file in _filesListBox.SelectedItems.Cast<object>().ToList())
				{
					_filesListBox.Items.Remove(file);
				}
			};
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true };
			buttons.Controls.Add(addButton);
			buttons.Controls.Add(removeButton);
			Controls.Add(_filesListBox);
			Controls.Add(buttons);
		}

		/// <summary>
		/// The files in the list, in its order.
		/// </summary>
		public string[] ImportFiles => _filesListBox.Items.Cast<string>().ToArray();

		private void AddButton_Click(object sender, EventArgs e)
		{
			using (var dialog = new OpenFileDialog { Multiselect = true, Filter = StringResources.TranslationMemoryImportWizard_SelectFilesPage_Filter })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				// A path already in the list is skipped, so each file appears once; choosing a.tmx
				// and b.tmx while a.tmx is listed adds only b.tmx.
				foreach (string file in dialog.FileNames.Where(f => !_filesListBox.Items.Contains(f)))
				{
					_filesListBox.Items.Add(file);
				}
			}
		}
	}
}
