using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// A batch task command of the manager's files menu (its command is WPF: what it runs, as the commands provider
		/// makes it for a task) is enabled for a project whose files the task takes, and with no file selected gives the
		/// batch processing wizard (WPF, not under Mono) the project's files with that task; with files selected that the
		/// task can't take, none.
		/// </summary>
		[Fact]
		public void AManagerBatchTaskCommandStartsTheWizardOnTheProjectsFiles()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			project.Save();
			var template = provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks.Scan");
			var dataBuilder = new BatchProcessingWizardDataBuilder(_container.GetInstance<IMessageService>(), GlobalServices.JobService,
				Mock.Of<IServerProjectService>(), _container.GetInstance<Garletor.BestMatchServiceStudioIntegration.Common.IApiClientBuilder>(),
				_container.GetInstance<Garletor.BestMatchServiceStudioIntegration.Common.IApiContext>());
			var command = new BatchTaskCommandDependenciesProvider(_container.GetInstance<IEditorService>(), template, _container.GetInstance<IStudioWindow>(),
				new BatchTaskCommandHelper(), new BatchProcessingWizardDataProvider(dataBuilder, template, Mock.Of<IMessageService>()), _container.GetInstance<IBatchProcessingWizardFactory>());

			Assert.True(project.GetTranslatableFiles(English).Any(f => command.BatchTaskCommandHelper.SupportsTemplate(f, command.TaskTemplate)));
			var started = command.CommandDataProvider.GetBatchProcessingWizardData(project, null);

			Assert.Equal(template.Id, started.TaskTemplate.Id);
			Assert.False(started.CustomTaskTemplate);
			Assert.Equal(new[] { file.Guid }, started.SelectedTranslatableFiles.Select(selected => selected.Guid));
			// Files selected that the task can't take (a file not translatable) start no wizard, rather than the whole project's.
			Assert.Null(command.CommandDataProvider.GetBatchProcessingWizardData(project, new[] { Mock.Of<IProjectFile>(f => f.Project == project) }));
		}
	}
}
