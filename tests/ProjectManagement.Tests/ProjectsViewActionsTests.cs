using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.Customers;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The manage customers action (added to the window's actions by its metadata) opens the customers dialog (WPF,
		/// so not under Mono); a customer added through the dialog's model is kept by the projects provider, a name it
		/// has already is refused, and a customer removed is gone.
		/// </summary>
		[Fact]
		public void TheCustomersDialogAddsAndRemovesCustomersWhichTheProviderKeeps()
		{
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().ToList();
			Assert.Equal(typeof(Actions.ManageCustomersAction), metaData.Single(m => m.Id == "ManageCustomersAction").ActionType);
			var provider = _projectManagement.ProjectsProvider;
			var messages = new Mock<IMessageService>();
			var viewModel = new CustomersDialogViewModel(provider, messages.Object);

			Assert.True(viewModel.AddCustomer("Acme", "office@acme.example"));
			Assert.True(viewModel.AddCustomer("Globex", ""));
			Assert.False(viewModel.AddCustomer("ACME", ""));
			messages.Verify(m => m.ShowError(It.IsAny<string>()), Times.Once);
			viewModel.RemoveCustomer(viewModel.Customers.Single(customer => customer.Name == "Globex"));

			Assert.Equal(new[] { "Acme" }, viewModel.Customers.Select(customer => customer.Name));
			Assert.Equal("office@acme.example", OtherProviderOf(provider).CustomerProvider.Customers.Single().Email);
		}

		/// <summary>
		/// The custom task action opens the batch processing wizard (WPF, so not under Mono) on the project selected in
		/// the projects view, for the whole project and without a task template; the tasks the user picks in it run on
		/// the project's files.
		/// </summary>
		[Fact]
		public void TheCustomTaskActionRunsTheTasksChosenOnTheSelectedProject()
		{
			StartPluginRegistry();
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().ToList();
			Assert.Equal(typeof(Actions.CustomProjectTaskAction), metaData.Single(m => m.Id == "CustomProjectTaskAction").ActionType);
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			project.Save();
			var projectsView = _container.GetInstance<IProjectsViewService>();
			projectsView.SelectedProjects = new[] { project };
			IBatchProcessingSharedData data = null;
			var wizards = new Mock<IBatchProcessingWizardFactory>();
			wizards.Setup(f => f.CreateBatchProcessingWizard(It.IsAny<IBatchProcessingSharedData>()))
				.Callback<IBatchProcessingSharedData>(shown => data = shown).Returns(Mock.Of<IWizard<IBatchProcessingSharedData>>());

			new Actions.CustomProjectTaskAction(_container.GetInstance<IStudioWindow>(), _projectManagement, projectsView,
				_container.GetInstance<IEditorService>(), _container.GetInstance<IBatchProcessingWizardDataBuilder>(), wizards.Object).Execute();

			Assert.Equal(project.Guid, data.Project.Guid);
			Assert.True(data.CustomTaskTemplate);
			// The tasks the user picks in the wizard.
			data.TaskTemplate = provider.Workflow.CreateComplexTaskTemplate("Custom", "__CUSTOM",
				new[] { "Scan", "Conversion", "Split" }.Select(task => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + task)).ToArray());
			var (name, requests) = _container.GetInstance<IJobRequestFactory<IBatchProcessingSharedData>>().CreateJob(data);
			WaitFor(GlobalServices.JobService.ScheduleCompoundJob(name, requests));
			project.ForceReload();
			Assert.EndsWith(".sdlxliff", project.GetTranslatableFiles(German).Single().LocalFilePath);
		}

		/// <summary>
		/// The projects view's open containing folder action opens the folder of the project selected in the view; a
		/// folder that can't be opened is told to the user and the projects are listed again.
		/// </summary>
		[Fact]
		public void TheOpenContainingFolderActionOpensTheSelectedProjectsFolder()
		{
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().ToList();
			Assert.Equal(typeof(ProjectsView.Actions.OpenContainingFolderAction), metaData.Single(m => m.Id == "Project_OpenContainingFolderAction").ActionType);
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var projectsView = _container.GetInstance<IProjectsViewService>();
			projectsView.SelectedProjects = new[] { project };
			var starter = new Mock<IProcessStarter>();
			var messages = new Mock<IMessageService>();
			var action = new ProjectsView.Actions.OpenContainingFolderAction(starter.Object, messages.Object, _container.GetInstance<IStudioWindow>(),
				_projectManagement, projectsView);

			action.Execute();
			starter.Verify(s => s.StartBrowser(Path.Combine(_folder, "Book")));

			starter.Setup(s => s.StartBrowser(It.IsAny<string>())).Throws(new System.ComponentModel.Win32Exception(2));
			action.Execute();
			messages.Verify(m => m.ShowInformation(It.IsAny<string>()), Times.Once);
		}
	}
}
