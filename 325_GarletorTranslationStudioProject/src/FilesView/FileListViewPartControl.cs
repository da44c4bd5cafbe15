using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The list of the files view: a row for each file the folder tree lists for the folder picked, in the language
	/// picked there (<see cref="FileListContentsChangedEvent"/>), with its name, folder in the project, usage, size and
	/// last change; none without a current project. The rows selected are published
	/// (<see cref="FilesListSelectedFilesChangedEvent"/>), which the file actions, their conditions and the visible files
	/// provider follow; <see cref="FileListSelectFilesEvent"/> selects the rows of the files it names.
	/// </summary>
	internal class FileListViewPartControl : UserControl, IInternalUIControl
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IEventAggregator _eventAggregator;
		private readonly Action _openFiles;
		private readonly ListView _list;
		private readonly IDisposable _selectFilesSubscription;
		private readonly IDisposable _contentsSubscription;
		private bool _updating;

		public FileListViewPartControl(IProjectManagementService projectManagementService, IEventAggregator eventAggregator, Action openFiles)
		{
			_projectManagementService = projectManagementService;
			_eventAggregator = eventAggregator;
			_openFiles = openFiles;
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

			_projectManagementService.CurrentProjectChanged += Service_CurrentProjectChanged;
			_selectFilesSubscription = _eventAggregator.GetEvent<FileListSelectFilesEvent>().Subscribe(OnSelectFiles);
			_contentsSubscription = _eventAggregator.GetEvent<FileListContentsChangedEvent>().Subscribe(OnContentsChanged);
		}

		public ListView List => _list;

		/// <summary>
		/// Lists the files given, the selection kept where the files stay.
		/// </summary>
		public void ShowFiles(IProjectFile[] files)
		{
			var selected = SelectedFiles().Select(file => file.Guid).ToList();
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

		private void OnContentsChanged(FileListContentsChangedEvent e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(() => ShowFiles(e.Files)));
				return;
			}
			ShowFiles(e.Files);
		}

		/// <summary>
		/// The folder tree shows no project once none is current: neither does the list.
		/// </summary>
		private void Service_CurrentProjectChanged(object sender, EventArgs e)
		{
			if (_projectManagementService.CurrentProject == null)
			{
				OnContentsChanged(new FileListContentsChangedEvent(new IProjectFile[0]));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_projectManagementService.CurrentProjectChanged -= Service_CurrentProjectChanged;
				_selectFilesSubscription?.Dispose();
				_contentsSubscription?.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
