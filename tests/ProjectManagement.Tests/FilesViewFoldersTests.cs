using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;
using Garletor.Desktop.Platform.Extensions;
using Moq;
using Garletor.TranslationStudio.ProjectManagement.FilesView;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The files view's folder tree, its part made as the view part registry makes it, and the folder and file
	/// actions that work on it.
	/// </summary>
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The folder tree shows the current project's folders in the language picked; the file list part lists the
		/// files of the folder selected, in that language.
		/// </summary>
		[Fact]
		public void TheFolderTreeShowsTheCurrentProjectsFoldersAndListsTheFilesOfTheOneSelected()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.AddTranslatableFile(WriteFile("guide.txt", "Read me"), "docs\\");
			project.Save();
			_projectManagement.CurrentProject = project;
			var metadata = _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.Id == "FilesView_FolderTreeViewPart");
			Assert.Equal("FilesView", metadata.TargetViewId);
			var control = (FolderTreeViewPartControl)((FolderTreeViewPart)_container.GetInstance(metadata.ViewPartType)).GetControl();
			var list = ((FileListViewPartControl)((FileListViewPart)_container.GetInstance(_container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata
				.Single(m => m.Id == "FilesView_FileListViewPart").ViewPartType)).GetControl()).List.Items;
			string[] Listed() => list.Cast<System.Windows.Forms.ListViewItem>().Select(item => item.Text).OrderBy(name => name).ToArray();
			var tree = control.FolderTreeControl;
			Assert.NotEqual(System.IntPtr.Zero, tree.Handle);
			Assert.Equal(German, control.ProjectLanguagesComboBox.SelectedLanguage);

			control.ProjectLanguagesComboBox.SelectedLanguage = English;
			Assert.Equal(new[] { "Book" }, tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => node.Text));
			Assert.Equal("docs", tree.Nodes[0].Nodes[0].Text);
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Assert.Equal(new[] { "guide.txt" }, Listed());
			tree.SelectedNode = tree.Nodes[0];
			Assert.Equal(new[] { "guide.txt", "intro.txt" }, Listed());
			Assert.Equal(English, ((IProjectFile)list[0].Tag).Language);
		}

		/// <summary>
		/// The folder tree's language box (318's project languages combo box) lists the current project's source
		/// language, then its target languages by name.
		/// </summary>
		[Fact]
		public void TheFolderTreesLanguageBoxListsTheProjectsSourceThenItsTargetLanguages()
		{
			var french = new Garletor.Core.Globalization.Language("fr-FR");
			var project = _projectManagement.ProjectsProvider.CreateNewProject("Book", English, new[] { German, french },
				(IProjectTemplate)null, Path.Combine(_folder, "Book"));
			project.Save();
			_projectManagement.CurrentProject = project;

			var languages = FolderTree(Mock.Of<IMessageService>()).ProjectLanguagesComboBox;
			Assert.Equal(new[] { English, french, German },
				languages.Items.Cast<Garletor.Platform.UI.FlagsComboBox.FlagsComboBoxItem>().Select(item => item.Language));
		}

		/// <summary>
		/// The folder tree as its part makes it, over the user's answers to its questions.
		/// </summary>
		FolderTreeViewPartControl FolderTree(IMessageService messages)
		{
			T Get<T>() where T : class => _container.GetInstance<T>();
			var controller = new FolderTreeViewPartController(Get<IStudioWindow>(), Get<IEventAggregator>(), Get<IUserSettingsService>(), messages,
				Get<IJobService>(), Get<IExceptionHandlingService>(), Get<Garletor.TranslationStudio.Api.ProjectManagement.IVisibleFilesProvider>(),
				Get<Garletor.TranslationStudio.Api.Common.IFileDialogOpener>(), Get<Garletor.Platform.Interfaces.SystemIO.IFile>(),
				Get<Garletor.Platform.Interfaces.SystemIO.IDirectory>(), Get<Microsoft.Extensions.Logging.ILoggerFactory>(),
				Get<Garletor.TranslationStudio.Api.Common.IStudioTelemetryRegistrationService>(), _projectManagement,
				Get<Garletor.TranslationStudio.Api.ProjectManagement.IServerProjectService>(), Get<Garletor.Platform.UI.Wizard.Framework.IWizardBuilder>(),
				Get<Garletor.TranslationStudio.Common.Interfaces.IBatchProcessingWizardDataBuilder>());
			var control = (FolderTreeViewPartControl)controller.GetControl();
			Assert.NotEqual(IntPtr.Zero, control.FolderTreeControl.Handle);
			control.ProjectLanguagesComboBox.SelectedLanguage = English;
			return control;
		}

		/// <summary>
		/// Closes the progress dialogs of the jobs that have ended, as the user does.
		/// </summary>
		static IDisposable CloseEndedJobDialogs()
		{
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				foreach (var dialog in System.Windows.Forms.Application.OpenForms.OfType<Garletor.Platform.UI.JobProgressDialog>().Where(d => d.Job.IsFinished).ToList())
				{
					dialog.Close();
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// The add files actions are enabled on a folder of the current project selected in the folder tree; files
		/// dropped on the tree are added to the folder selected through the add files job.
		/// </summary>
		[Fact]
		public void TheAddFilesActionsAreEnabledOnAFolderSelectedAndFilesDroppedOnTheTreeAreAddedToIt()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "docs\\");
			project.Save();
			_projectManagement.CurrentProject = project;
			var events = _container.GetInstance<IEventAggregator>();
			var tree = FolderTree(Mock.Of<IMessageService>()).FolderTreeControl;
			var addFiles = new AddFilesAction(_container.GetInstance<IAddFilesCondition>(), events);
			var addNewFolder = new AddNewFolderAction(_container.GetInstance<IAddNewFolderCondition>(), events);
			addFiles.Init();
			addNewFolder.Init();
			Assert.False(addFiles.Enabled);

			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Assert.True(addFiles.Enabled);
			Assert.True(addNewFolder.Enabled);
			using (CloseEndedJobDialogs())
			{
				events.Publish(new AddDroppedFilesEvent(new[] { WriteFile("guide.txt", "Read me") }));
			}
			Assert.Equal(new[] { "guide.txt", "intro.txt" }, tree.FileData.GetFiles(tree.SelectedFolder, false).Select(file => file.Filename).OrderBy(name => name));
		}

		/// <summary>
		/// The file list shows the tasks of the user's tasks folder picked in the folder tree and publishes the tasks
		/// selected, which the task actions' condition follows; select all selects every row; files dropped on the list
		/// are added to the folder picked in the tree.
		/// </summary>
		[Fact]
		public void TheFileListShowsATasksFoldersTasksSelectsAllRowsAndTakesFilesDroppedOnIt()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			var provider = project.ProjectsProvider;
			var task = (IManualCollaborativeTask)project.CreateNewManualTask(provider.Workflow.AddManualTaskTemplate("Translate", "Translate", null));
			task.AddFile(file, FilePurpose.WorkFile);
			task.Assign(provider.UserProvider.CurrentUser, string.Empty);
			project.Save();
			_projectManagement.CurrentProject = project;
			var events = _container.GetInstance<IEventAggregator>();
			var tree = FolderTree(Mock.Of<IMessageService>()).FolderTreeControl;
			var list = ((FileListViewPartControl)((FileListViewPart)_container.GetInstance(_container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata
				.Single(m => m.Id == "FilesView_FileListViewPart").ViewPartType)).GetControl()).List;
			string[] Listed() => list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(item => item.Text).OrderBy(name => name).ToArray();
			var taskSelected = new Garletor.TranslationStudio.Api.ProjectManagement.Conditions.SelectedTaskCondition(_projectManagement, events);
			var selectAll = new FileListSelectAllAction(events);
			Assert.NotEqual(IntPtr.Zero, list.Handle);

			tree.SelectedNode = tree.Nodes[1];
			Assert.Equal(new[] { task.Name }, Listed());
			Assert.False(taskSelected.Value);
			selectAll.Execute();
			Assert.True(taskSelected.Value);

			tree.SelectedNode = tree.Nodes[0];
			Assert.False(taskSelected.Value);
			using (CloseEndedJobDialogs())
			{
				var drop = new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.FileDrop, new[] { WriteFile("guide.txt", "Read me") });
				typeof(System.Windows.Forms.Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(list, new object[] { new System.Windows.Forms.DragEventArgs(drop, 0, 0, 0, System.Windows.Forms.DragDropEffects.Copy, System.Windows.Forms.DragDropEffects.Copy) });
			}
			Assert.Equal(new[] { "guide.txt", "intro.txt" }, Listed());
			selectAll.Execute();
			Assert.Equal(2, list.SelectedItems.Count);
		}

		/// <summary>
		/// The remove file action removes the file selected in the file list, and the remove folder action the
		/// subfolder selected in the folder tree with its files, from the project once the user confirms; the file list
		/// shows what stays.
		/// </summary>
		[Fact]
		public void TheRemoveActionsRemoveTheFileAndTheFolderSelectedFromTheProjectOnceTheUserConfirms()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.AddTranslatableFile(WriteFile("guide.txt", "Read me"), "docs\\");
			project.AddTranslatableFile(WriteFile("notes.txt", "Notes"), "docs\\");
			project.Save();
			_projectManagement.CurrentProject = project;
			var events = _container.GetInstance<IEventAggregator>();
			var messages = new Mock<IMessageService>();
			messages.Setup(m => m.ShowOkCancelWarning(It.IsAny<string>())).Returns(Garletor.Platform.Interfaces.UI.Buttons.Ok);
			messages.Setup(m => m.AskYesNoQuestion(It.IsAny<string>())).Returns(Garletor.Platform.Interfaces.UI.Buttons.Yes);
			var tree = FolderTree(messages.Object).FolderTreeControl;
			var removeFile = new RemoveFileAction(_container.GetInstance<ISelectedFilesAreRemovableCondition>(), events);
			var removeFolder = new RemoveFolderAction(_container.GetInstance<ISelectedProjectSubFolderCondition>(), events);
			removeFile.Init();
			events.Publish(new Garletor.Desktop.Platform.Events.ViewActivatedEvent("FilesView"));
			removeFolder.Init();
			var list = (FileListViewPartControl)((FileListViewPart)_container.GetInstance(_container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata
				.Single(m => m.Id == "FilesView_FileListViewPart").ViewPartType)).GetControl();
			tree.SelectedNode = tree.Nodes[0];
			Assert.NotEqual(IntPtr.Zero, list.List.Handle);
			var row = list.List.Items.Cast<System.Windows.Forms.ListViewItem>().Single(item => item.Text == "guide.txt");
			var guide = (IProjectFile)row.Tag;

			row.Selected = true;
			Assert.True(removeFile.Enabled);
			removeFile.Execute();
			Assert.False(File.Exists(guide.LocalFilePath));
			Assert.Equal(new[] { "intro.txt", "notes.txt" }, project.GetProjectFiles(English).Select(file => file.Filename).OrderBy(name => name));
			Assert.Equal(new[] { "intro.txt", "notes.txt" }, list.List.Items.Cast<System.Windows.Forms.ListViewItem>().Select(item => item.Text).OrderBy(name => name));
			Assert.False(removeFolder.Enabled);
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Assert.True(removeFolder.Enabled);
			removeFolder.Execute();
			Assert.Equal(new[] { "intro.txt" }, project.GetProjectFiles(English).Select(file => file.Filename));
			Assert.Empty(tree.Nodes[0].Nodes);
		}

		/// <summary>
		/// With one translatable file selected in the file list, the update file action asks the folder tree to update
		/// it (with a new version the user picks) and the open containing folder action is enabled; revert to XLIFF is
		/// for native target files only.
		/// </summary>
		[Fact]
		public void TheUpdateFileActionAsksTheFolderTreeToUpdateTheFileSelected()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			_projectManagement.CurrentProject = project;
			var events = _container.GetInstance<IEventAggregator>();
			var update = new UpdateFileAction(_container.GetInstance<ISelectedSingleTranslatableFileCondition>(), events);
			var revert = new RevertToXliffAction(_container.GetInstance<ISelectedNativeTargetTranslatableFileCondition>(), _container.GetInstance<FilesView.Workers.IRevertToXliffWorker>());
			var openFolder = new OpenContainingFolderAction(_projectManagement, events);
			foreach (var action in new Garletor.Desktop.Platform.CommandBars.AbstractAction[] { update, revert, openFolder })
			{
				action.Init();
			}
			events.Publish(new Garletor.Desktop.Platform.Events.ViewActivatedEvent("FilesView"));
			ITranslatableFile updated = null;
			events.GetEvent<UpdateSingleFileEvent>().Subscribe(e => updated = e.File);

			events.Publish(new Garletor.TranslationStudio.Api.ProjectManagement.Events.FilesListSelectedFilesChangedEvent(new IProjectFile[] { file }));
			Assert.True(update.Enabled);
			Assert.True(openFolder.Enabled);
			Assert.False(revert.Enabled);
			update.Execute();
			Assert.Same(file, updated);
		}

		/// <summary>
		/// The open externally and open with actions open the local copies of the files selected through the system's
		/// process starter (the program associated with them, or the one the user chooses).
		/// </summary>
		[Fact]
		public void TheOpenExternallyAndOpenWithActionsOpenTheFilesSelected()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			_projectManagement.CurrentProject = project;
			var events = _container.GetInstance<IEventAggregator>();
			var processes = new Mock<IProcessStarter>();
			var downloader = _container.GetInstance<Garletor.TranslationStudio.Common.Interfaces.ICloudReferenceFilesHandler>();
			var openExternally = new OpenFileExternallyAction(processes.Object, _container.GetInstance<Microsoft.Extensions.Logging.ILogger<OpenFileExternallyAction>>(),
				_container.GetInstance<Garletor.TranslationStudio.Api.ProjectManagement.Interfaces.ISelectedFileCondition>(), downloader);
			var openWith = new OpenFileWithAction(processes.Object, _container.GetInstance<Microsoft.Extensions.Logging.ILogger<OpenFileWithAction>>(),
				_container.GetInstance<Garletor.TranslationStudio.Api.ProjectManagement.Interfaces.ISelectedFileCondition>(), downloader);
			openExternally.Init();
			openWith.Init();
			events.Publish(new Garletor.Desktop.Platform.Events.ViewActivatedEvent("FilesView"));

			events.Publish(new Garletor.TranslationStudio.Api.ProjectManagement.Events.FilesListSelectedFilesChangedEvent(new IProjectFile[] { file }));
			Assert.True(openExternally.Enabled);
			Assert.True(openWith.Enabled);
			openExternally.Execute();
			openWith.Execute();
			processes.Verify(p => p.Start(file.LocalFilePath));
			processes.Verify(p => p.OpenFile(file.LocalFilePath));
		}
	}
}
