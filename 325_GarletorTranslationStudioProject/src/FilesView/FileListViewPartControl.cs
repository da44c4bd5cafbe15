using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The list of the files view: the languages of the current project (its source language, then its target languages,
	/// the first target picked), and a row for each file of the project in the language picked, with its name, folder
	/// in the project, usage, size and last change. The files listed, the language picked and the rows selected are
	/// published (<see cref="FileListContentsChangedEvent"/>, <see cref="FileListSelectedLanguageChangedEvent"/>,
	/// <see cref="FilesListSelectedFilesChangedEvent"/>), which the file actions, their conditions and the visible files
	/// provider follow; <see cref="FileListSelectFilesEvent"/> selects the rows of the files it names.
	/// </summary>
	internal class FileListViewPartControl : UserControl, IInternalUIControl
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IEventAggregator _eventAggregator;
		private readonly Action _openFiles;
		private readonly ComboBox _languages;
		private readonly ListView _list;
		private readonly IDisposable _selectFilesSubscription;
		private readonly IDisposable _filesCountSubscription;
		private IProject _project;
		private bool _updating;

		public FileListViewPartControl(IProjectManagementService projectManagementService, IEventAggregator eventAggregator, Action openFiles)
		{
			_projectManagementService = projectManagementService;
			_eventAggregator = eventAggregator;
			_openFiles = openFiles;
			_languages = new ComboBox { Name = "Languages", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
			_languages.SelectedIndexChanged += Languages_SelectedIndexChanged;
			_list = new ListView
			{
				Name = "FilesList",
				Dock = DockStyle.Fill,
				View = View.Details,
				FullRowSelect = true,
				HideSelection = false,
				MultiSelect = true
			};
			_list.Columns.Add(StringResources.FileList_Name, 250);
			_list.Columns.Add(StringResources.FileList_Folder, 150);
			_list.Columns.Add(StringResources.FileList_Usage, 100);
			_list.Columns.Add(StringResources.FileList_Size, 80, HorizontalAlignment.Right);
			_list.Columns.Add(StringResources.FileList_Modified, 120);
			_list.SelectedIndexChanged += List_SelectedIndexChanged;
			_list.ItemActivate += (sender, e) => _openFiles();
			Controls.Add(_list);
			Controls.Add(_languages);

			_projectManagementService.CurrentProjectChanged += Service_CurrentProjectChanged;
			_selectFilesSubscription = _eventAggregator.GetEvent<FileListSelectFilesEvent>().Subscribe(OnSelectFiles);
			_filesCountSubscription = _eventAggregator.GetEvent<FilesCountChangedEvent>().Subscribe(OnFilesCountChanged);
			ShowProject();
		}

		public ComboBox Languages => _languages;

		public ListView List => _list;

		public Language SelectedLanguage => _languages.SelectedItem as Language;

		/// <summary>
		/// Lists the current project's languages again (keeping the one picked where the project has it) and its files.
		/// </summary>
		public void ShowProject()
		{
			var picked = SelectedLanguage;
			_project = _projectManagementService.CurrentProject;
			_updating = true;
			try
			{
				_languages.Items.Clear();
				if (_project != null)
				{
					if (_project.SourceLanguage != null)
					{
						_languages.Items.Add(_project.SourceLanguage);
					}
					foreach (var target in _project.TargetLanguages ?? new Language[0])
					{
						_languages.Items.Add(target);
					}
				}
				var index = picked == null ? -1 : _languages.Items.IndexOf(picked);
				if (index < 0)
				{
					index = _languages.Items.Count > 1 ? 1 : _languages.Items.Count - 1;
				}
				_languages.SelectedIndex = index;
			}
			finally
			{
				_updating = false;
			}
			_eventAggregator.Publish(new FileListSelectedLanguageChangedEvent(SelectedLanguage));
			ShowFiles();
		}

		/// <summary>
		/// Lists the files of the language picked again, the selection kept where the files stay.
		/// </summary>
		public void ShowFiles()
		{
			var selected = SelectedFiles().Select(file => file.Guid).ToList();
			var language = SelectedLanguage;
			var files = _project == null || language == null ? new IProjectFile[0] : _project.GetProjectFiles(language);
			_updating = true;
			try
			{
				_list.BeginUpdate();
				_list.Items.Clear();
				foreach (var file in files)
				{
					var item = new ListViewItem(file.Filename) { Tag = file };
					item.SubItems.Add(file.PathInProject ?? string.Empty);
					item.SubItems.Add(file.FileRole.ToString());
					item.SubItems.Add(file.Size.ToString("N0", CultureInfo.CurrentCulture));
					item.SubItems.Add(file.LastChanged == DateTime.MinValue ? string.Empty : file.LastChanged.ToLocalTime().ToString("g", CultureInfo.CurrentCulture));
					item.Selected = selected.Contains(file.Guid);
					_list.Items.Add(item);
				}
				_list.EndUpdate();
			}
			finally
			{
				_updating = false;
			}
			_eventAggregator.Publish(new FileListContentsChangedEvent(files));
			PublishSelection();
		}

		private IProjectFile[] SelectedFiles()
		{
			return _list.SelectedItems.Cast<ListViewItem>().Select(item => (IProjectFile)item.Tag).ToArray();
		}

		private void PublishSelection()
		{
			_eventAggregator.Publish(new FilesListSelectedFilesChangedEvent(SelectedFiles()));
		}

		private void Languages_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_updating)
			{
				return;
			}
			_eventAggregator.Publish(new FileListSelectedLanguageChangedEvent(SelectedLanguage));
			ShowFiles();
		}

		private void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating)
			{
				PublishSelection();
			}
		}

		private void OnSelectFiles(FileListSelectFilesEvent e)
		{
			var files = e.Files.ToList();
			_updating = true;
			try
			{
				foreach (ListViewItem item in _list.Items)
				{
					item.Selected = files.Contains(((IProjectFile)item.Tag).Guid);
				}
			}
			finally
			{
				_updating = false;
			}
			PublishSelection();
		}

		/// <summary>
		/// Files added to or removed from the project shown (through the folder tree's operations) are listed anew.
		/// </summary>
		private void OnFilesCountChanged(FilesCountChangedEvent e)
		{
			if (_project == null || e.Guid != _project.Guid)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ShowFiles));
				return;
			}
			ShowFiles();
		}

		private void Service_CurrentProjectChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ShowProject));
				return;
			}
			ShowProject();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_projectManagementService.CurrentProjectChanged -= Service_CurrentProjectChanged;
				_selectFilesSubscription?.Dispose();
				_filesCountSubscription?.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
