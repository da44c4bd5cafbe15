using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.FileTypeSupport.Bilingual.GarletorXliff;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.PerfectMatch
{
	/// <summary>
	/// The bilingual reference files (previous translations, for perfect match) of a project's source files for the target
	/// language picked: a row each source file with the bilingual file it has, bilingual files added (matched to the
	/// source files by name, as 318's FileData matches them; those it can't match are reported) and removed.
	/// </summary>
	public class ProjectBilingualFilesControl : UserControl, IWizardControl
	{
		private readonly ComboBox _targetLanguageComboBox;
		private readonly ListView _filesListView;
		private IProject _project;

		public ProjectBilingualFilesControl()
		{
			_targetLanguageComboBox = new ComboBox { Name = "_targetLanguageComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
			_targetLanguageComboBox.SelectedIndexChanged += (s, e) => LoadFiles();
			_filesListView = new ListView { Name = "_filesListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
			_filesListView.Columns.Add("File", 200);
			_filesListView.Columns.Add("Bilingual file", 400);
			var addButton = new Button { Text = "Add...", AutoSize = true };
			addButton.Click += (s, e) => BrowseBilingualFiles();
			var removeButton = new Button { Text = "Remove", AutoSize = true };
			removeButton.Click += (s, e) => RemoveSelectedBilingualFiles();
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			buttons.Controls.Add(addButton);
			buttons.Controls.Add(removeButton);
			Controls.Add(_filesListView);
			Controls.Add(_targetLanguageComboBox);
			Controls.Add(buttons);
		}

		/// <summary>The project whose source files are listed; setting it offers its target languages, the first picked.</summary>
		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				_targetLanguageComboBox.Items.Clear();
				_targetLanguageComboBox.Items.AddRange(value?.TargetLanguages.Cast<object>().ToArray() ?? new object[0]);
				if (_targetLanguageComboBox.Items.Count > 0)
				{
					_targetLanguageComboBox.SelectedIndex = 0;
				}
				LoadFiles();
			}
		}

		/// <summary>The target language whose bilingual files are listed and added.</summary>
		public Language TargetLanguage
		{
			get { return _targetLanguageComboBox.SelectedItem as Language; }
			set { _targetLanguageComboBox.SelectedItem = _targetLanguageComboBox.Items.Cast<Language>().FirstOrDefault(language => language.Equals(value)); }
		}

		/// <summary>Makes the files bilingual reference files of the source files they match, for the target language.</summary>
		public void AddBilingualFiles(string[] filePaths)
		{
			if (_project == null || TargetLanguage == null)
			{
				return;
			}
			var fileData = new FileData(new GarletorXliffFileSniffer()) { Project = _project };
			fileData.AddBilingualReferenceFiles(filePaths, TargetLanguage, null);
			if (fileData.FileErrors.Count > 0)
			{
				GlobalServices.MessageService.ShowError(string.Join(Environment.NewLine, fileData.FileErrors.Select(error => error.ErrorMessage)));
			}
			LoadFiles();
		}

		private void BrowseBilingualFiles()
		{
			using (var dialog = new OpenFileDialog { Filter = "*.sdlxliff;*.itd;*.ttx|*.sdlxliff;*.itd;*.ttx", Multiselect = true, CheckFileExists = true })
			{
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					AddBilingualFiles(dialog.FileNames);
				}
			}
		}

		private void RemoveSelectedBilingualFiles()
		{
			var files = _filesListView.SelectedItems.Cast<ListViewItem>().Select(item => (ITranslatableFile)item.Tag).ToList();
			if (_project == null || TargetLanguage == null || files.Count == 0)
			{
				return;
			}
			new FileData(new GarletorXliffFileSniffer()) { Project = _project }.RemoveBilingualReferenceFiles(files, TargetLanguage);
			LoadFiles();
		}

		private void LoadFiles()
		{
			_filesListView.Items.Clear();
			if (_project == null || TargetLanguage == null)
			{
				return;
			}
			foreach (var file in _project.GetTranslatableFiles(_project.SourceLanguage))
			{
				var item = new ListViewItem(new[] { file.Filename, file.GetBilingualReferenceFile(TargetLanguage)?.LocalFilePath ?? string.Empty }) { Tag = file };
				_filesListView.Items.Add(item);
			}
		}
	}
}
