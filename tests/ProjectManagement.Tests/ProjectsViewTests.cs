using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ProjectOperations;
using Garletor.TranslationStudio.ProjectManagement.FilesView;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions;
using Microsoft.Extensions.Logging;
using Moq;
using Xunit;
using IContainer = Garletor.Platform.Interfaces.DI.IContainer;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The projects view as the module registers it, with the parts the platform's view part registry makes for it.
	/// </summary>
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The projects view's list shows the program's projects; the row selected is the projects view's selection,
		/// whose details the details part shows and which the open from list action (the plug-ins' open project action binds to it) opens as the current project.
		/// </summary>
		[Fact]
		public void TheProjectsViewListsTheProgramsProjectsAndOpensTheOneSelected()
		{
			Assert.Contains(_container.GetAllInstancesFor<IView>(), view => view.Id == "ProjectsView");
			_projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null).Save();
			// A received project, which the licence lets be opened.
			var projectsView = _container.GetInstance<IProjectsViewService>();
			projectsView.AddProjects(new[] { ReceivedProjectFile("Manual") });
			// As the view part registry makes the view's parts (the tips part it adds to every view is WPF, so not under Mono).
			var metadata = _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.Id == "ProjectsView_ProjectsListViewPart");
			Assert.Equal("ProjectsView", metadata.TargetViewId);
			var part = (ProjectsListViewPart)_container.GetInstance(metadata.ViewPartType);
			var list = ((ProjectsListViewPartControl)part.GetControl()).List;
			var detailsPart = (ProjectDetailsViewPart)_container.GetInstance(_container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata
				.Single(m => m.Id == "ProjectsView_ProjectDetailsViewPart").ViewPartType);
			detailsPart.Init(Mock.Of<IViewPartSite>(site => site.IsInView), null);
			var details = ((ProjectDetailsViewPartControl)detailsPart.GetControl()).Details;
			Assert.NotEqual(System.IntPtr.Zero, list.Handle);

			Assert.Equal(new[] { "Book", "Manual" }, list.Items.Cast<ListViewItem>().Select(item => item.Text).OrderBy(name => name));
			list.Items.Cast<ListViewItem>().Single(item => item.Text == "Manual").Selected = true;
			Assert.Equal("Manual", projectsView.SelectedProjects.Single().Name);
			Assert.Equal("Manual", details.Items[0].SubItems[1].Text);
			new OpenProjectFromListAction(_container.GetInstance<IStudioWindow>(), _projectManagement, projectsView).Execute();
			Assert.Equal("Manual", _projectManagement.CurrentProject.Name);
		}

		/// <summary>
		/// A project whose folder was deleted stays in the program's list of projects when it starts again, beside the
		/// others, with what the projects list holds of it.
		/// </summary>
		[Fact]
		public void AProjectWhoseFolderIsGoneStaysListedBesideTheOthers()
		{
			foreach (var name in new[] { "Book", "Manual" })
			{
				_projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, name, name + ".sdlproj"), English, German, (IProjectTemplate)null).Save();
			}
			Directory.Delete(Path.Combine(_folder, "Book"), true);

			var projects = StartProgram(_splash).GetInstance<IProjectManagementService>().Projects;

			Assert.Equal(new[] { "Book", "Manual" }, projects.Select(project => project.Name).OrderBy(name => name));
		}

		/// <summary>
		/// Opening a listed project whose folder is gone (one received, which the licence lets be opened) tells the user
		/// that its folder is not found, and leaves the current project as it was.
		/// </summary>
		[Fact]
		public void OpeningAListedProjectWhoseFolderIsGoneTellsTheUserAndLeavesTheCurrentProject()
		{
			var projectFile = ReceivedProjectFile("Book");
			_container.GetInstance<IProjectsViewService>().AddProjects(new[] { projectFile });
			Directory.Delete(Path.GetDirectoryName(projectFile), true);
			var container = StartProgram(_splash);
			var projects = container.GetInstance<IProjectManagementService>();
			var messages = new Mock<IMessageService>();

			ProjectsViewService(container, messages.Object).OpenProject(projects.Projects.Single(), true);

			messages.Verify(m => m.ShowInformation(StringResources.Project_DirectoryNotFound));
			Assert.Null(projects.CurrentProject);
		}

		/// <summary>
		/// Opening a listed project that its server has archived asks the user once whether to open it; on Cancel the
		/// current project stays as it was.
		/// </summary>
		[Fact]
		public void OpeningAListedProjectArchivedOnItsServerAsksOnceAndCancelLeavesTheCurrentProject()
		{
			_container.GetInstance<IProjectsViewService>().AddProjects(new[] { ReceivedProjectFile("Book") });
			var project = _projectManagement.Projects.Single(p => p.Name == "Book");
			var publication = project.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.Server.PublishProjectOperationSettings>();
			publication.ServerUri.Value = "http://127.0.0.1:9/";
			publication.PublicationStatus.Value = Garletor.ProjectApi.Server.PublicationStatus.Archived;
			var messages = new Mock<IMessageService>();
			messages.Setup(m => m.ShowOkCancelWarning(It.IsAny<string>())).Returns(Garletor.Platform.Interfaces.UI.Buttons.Cancel);

			ProjectsViewService(_container, messages.Object).OpenProject(project, true);

			messages.Verify(m => m.ShowOkCancelWarning(StringResources.OpenArchivedServerProjectWarning), Times.Once);
			Assert.Null(_projectManagement.CurrentProject);
		}

		/// <summary>
		/// The projects view service as the program makes it, over the program's operations, whose messages the test reads.
		/// </summary>
		static ProjectsViewService ProjectsViewService(IContainer container, IMessageService messages)
		{
			var projects = container.GetInstance<IProjectManagementService>();
			var translationProviders = container.GetInstance<ITranslationProviderService>();
			return new ProjectsViewService(projects, translationProviders, messages,
				new SetCurrentProjectOperationComposer(projects, container.GetInstance<IEventAggregator>(), messages, translationProviders,
					container.GetInstance<ILanguageCloudService>(), container.GetInstance<IDownloadProjectNotifier>(),
					container.GetInstance<ILoggerFactory>(), container.GetInstance<IApplicationDispatcher>()),
				container.GetInstance<IApiClientBuilder>(), container.GetInstance<ILanguageCloudProjectIntegratorBuilder>());
		}

		/// <summary>
		/// The file of a project another translator sent in a project package, received by a third.
		/// </summary>
		string ReceivedProjectFile(string name)
		{
			var packageProject = ((ILocalProjectServer)OtherProvider("sender")).CreatePackageProject(name, PackageType.ProjectPackage, English,
				Path.Combine(_folder, "package"), System.Guid.NewGuid());
			packageProject.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "", English, System.Guid.NewGuid(), null, null, null);
			var package = Path.Combine(_folder, name + FileTypes.ProjectPackageFileExtension);
			packageProject.CreatePackage(package);
			var received = OtherProvider("receiver").ImportProjectPackage(package);
			received.Start();
			return received.Project.ProjectFilePath;
		}

		/// <summary>
		/// The files view's list shows the files of the folder picked in the folder tree; the rows selected are the
		/// files view's selection, which the file actions' conditions and the details part take.
		/// </summary>
		[Fact]
		public void TheFilesViewListsTheCurrentProjectsFilesAndItsSelectionIsTheFileActions()
		{
			Assert.Contains(_container.GetAllInstancesFor<IView>(), view => view.Id == "FilesView");
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.Save();
			var condition = _container.GetInstance<Conditions.Interfaces.ISelectedSingleTranslatableFileCondition>();
			_container.GetInstance<IEventAggregator>().Publish(new ViewActivatedEvent("FilesView"));
			var metadata = _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.Id == "FilesView_FileListViewPart");
			Assert.Equal("FilesView", metadata.TargetViewId);
			var control = (FileListViewPartControl)((FileListViewPart)_container.GetInstance(metadata.ViewPartType)).GetControl();
			Assert.NotEqual(System.IntPtr.Zero, control.List.Handle);
			var detailsPart = (FileDetailsViewPart)_container.GetInstance(_container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata
				.Single(m => m.Id == "FilesView_FileDetailsViewPart").ViewPartType);
			var details = ((FileDetailsViewPartControl)detailsPart.GetControl()).Details;
			detailsPart.Init(Mock.Of<IViewPartSite>(), null);

			_projectManagement.CurrentProject = project;
			var tree = FolderTree(Mock.Of<IMessageService>()).FolderTreeControl;
			tree.SelectedNode = tree.Nodes[0];
			var row = control.List.Items.Cast<ListViewItem>().Single();
			Assert.Equal("intro.txt", row.Text);
			Assert.False(condition.Value);
			row.Selected = true;
			Assert.True(condition.Value);
			Assert.Equal("intro.txt", details.Items[0].SubItems[1].Text);
		}

		/// <summary>
		/// The files view's folder tree, made as the window makes its parts when it starts on the files view (the view
		/// active when the program last closed), before anything has asked for the projects: it listens to the server
		/// project service's commute server manager, which the project management service sets up when it is made.
		/// </summary>
		[Fact]
		public void TheFolderTreeIsMadeBeforeAnythingAsksForTheProjects()
		{
			var metadata = _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.Id == "FilesView_FolderTreeViewPart");
			var control = (FolderTreeViewPartControl)((FolderTreeViewPart)_container.GetInstance(metadata.ViewPartType)).GetControl();
			Assert.NotEqual(System.IntPtr.Zero, control.FolderTreeControl.Handle);
		}
	}
}
