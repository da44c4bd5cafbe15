/*
 * Lets the user build an ordered list of document pairs to align. The Add button runs two
 * open-file dialogs, the first for the document and the second for its translation, and stores the
 * pair as the Tag of a two-column list row. Remove drops the selected rows. FilePairs reads the
 * Tags back in list order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	/// <summary>
	/// The alignment wizard's list of the document pairs to align, each a document and its translation, with buttons to
	/// add a pair (the document first, then its translation) and remove the selected ones.
	/// </summary>
	internal class FilesWizardPageControl : UserControl, IWizardControl
	{
		private readonly ListView _filesListView;

		public FilesWizardPageControl()
		{
			_filesListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			_filesListView.Columns.Add(StringResources.AlignmentWizard_FilesPage_SourceFile, 300);
			_filesListView.Columns.Add(StringResources.AlignmentWizard_FilesPage_TargetFile, 300);
			var addButton = new Button { Text = StringResources.TranslationMemoryImportWizard_SelectFilesPage_Add, AutoSize = true };
			var removeButton = new Button { Text = StringResources.TranslationMemoryImportWizard_SelectFilesPage_Remove, AutoSize = true };
			addButton.Click += AddButton_Click;
			removeButton.Click += (sender, e) =>
			{
				// The selection is copied to a list first, because removing items while
				// enumerating the live SelectedItems collection would change it under the loop.
				foreach (ListViewItem item in _filesListView.SelectedItems.Cast<ListViewItem>().ToList())
				{
					_filesListView.Items.Remove(item);
				}
			};
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true };
			buttons.Controls.Add(addButton);
			buttons.Controls.Add(removeButton);
			Controls.Add(_filesListView);
			Controls.Add(buttons);
		}

		/// <summary>
		/// The document pairs in the list, in its order.
		/// </summary>
		public AlignmentFilePair[] FilePairs => _filesListView.Items.Cast<ListViewItem>().Select(item => (AlignmentFilePair)item.Tag).ToArray();

		private void AddButton_Click(object sender, EventArgs e)
		{
			string leftFilePath = ChooseFile(StringResources.AlignmentWizard_FilesPage_SourceFile);
			// Cancelling the first dialog skips the second, and cancelling either leaves
			// rightFilePath null, so a half pair is never added.
			string rightFilePath = leftFilePath == null ? null : ChooseFile(StringResources.AlignmentWizard_FilesPage_TargetFile);
			if (rightFilePath == null)
			{
				return;
			}
			// The pair kept in Tag is what FilePairs returns; the two column texts are only for
			// display.
			var item = new ListViewItem(new[] { leftFilePath, rightFilePath }) { Tag = new AlignmentFilePair(leftFilePath, rightFilePath) };
			_filesListView.Items.Add(item);
		}

		private string ChooseFile(string title)
		{
			using (var dialog = new OpenFileDialog { Title = title })
			{
				// Null stands for a cancelled dialog; the using block disposes the dialog once it
				// has closed.
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
			}
		}
	}
}
