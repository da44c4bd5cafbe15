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
	/// provider follow; <see cref="FileListSelectFilesEvent"/> selects the rows of the files it names and
	/// <see cref="FileListSelectAllFilesEvent"/> every row. A tasks folder picked in the tree lists its tasks
	/// (<see cref="TaskListContentsChangedEvent"/>), whose rows selected are published
	/// (<see cref="TasksListSelectedTasksChangedEvent"/>) for the task actions. Files dropped on the list are published
	/// (<see cref="AddDroppedFilesEvent"/>) for the folder tree to add to its folder.
	/// </summary>
	internal class FileListViewPartControl : UserControl, IInternalUIControl
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IEventAggregator _eventAggregator;
		private readonly Action _openFiles;
		private readonly ListView _list;
		private readonly IDisposable _selectFilesSubscription;
		private readonly IDisposable _contentsSubscription;
		private readonly IDisposable _tasksSubscription;
		private readonly IDisposable _selectAllSubscription;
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
			_list.AllowDrop = true;
			_list.DragEnter += List_DragEnter;
			_list.DragDrop += (sender, e) => _eventAggregator.Publish(new AddDroppedFilesEvent((string[])e.Data.GetData(DataFormats.FileDrop)));
			Controls.Add(_list);

			_projectManagementService.CurrentProjectChanged += Service_CurrentProjectChanged;
			_selectFilesSubscription = _eventAggregator.GetEvent<FileListSelectFilesEvent>().Subscribe(OnSelectFiles);
			_contentsSubscription = _eventAggregator.GetEvent<FileListContentsChangedEvent>().Subscribe(OnContentsChanged);
			_tasksSubscription = _eventAggregator.GetEvent<TaskListContentsChangedEvent>().Subscribe(e => ShowTasks(e.Tasks));
			_selectAllSubscription = _eventAggregator.GetEvent<FileListSelectAllFilesEvent>().Subscribe(e => SelectRows(item => true));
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

		/// <summary>
		/// Lists the tasks of the tasks folder picked, none selected.
		/// </summary>
		private void ShowTasks(IManualTask[] tasks)
		{
			_updating = true;
			try
			{
				_list.Items.Clear();
				_list.Items.AddRange(tasks.Select(task => new ListViewItem(task.Name) { Tag = task }).ToArray());
			}
			finally
			{
				_updating = false;
			}
			PublishSelection();
		}

		private IProjectFile[] SelectedFiles()
		{
			return _list.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag).OfType<IProjectFile>().ToArray();
		}

		/// <summary>
		/// The files selected, and the tasks selected (none while the list shows files).
		/// </summary>
		private void PublishSelection()
		{
			var selected = _list.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag).ToList();
			_eventAggregator.Publish(new FilesListSelectedFilesChangedEvent(selected.OfType<IProjectFile>().ToArray()));
			_eventAggregator.Publish(new TasksListSelectedTasksChangedEvent(selected.OfType<IScheduledTask>().ToArray()));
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
			SelectRows(item => item.Tag is IProjectFile file && files.Contains(file.Guid));
		}

		/// <summary>
		/// Selects the rows <paramref name="selects"/> picks, and only those.
		/// </summary>
		private void SelectRows(Func<ListViewItem, bool> selects)
		{
			_updating = true;
			try
			{
				foreach (ListViewItem item in _list.Items)
				{
					item.Selected = selects(item);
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
		/// Files can be dropped where the current project takes files.
		/// </summary>
		private void List_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) && _projectManagementService.CurrentProject?.AllowsOperation("AddFilesOperation") == true
				? DragDropEffects.Copy
				: DragDropEffects.None;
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
				_tasksSubscription?.Dispose();
				_selectAllSubscription?.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
