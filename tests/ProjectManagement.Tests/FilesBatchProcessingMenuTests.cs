/*
 * Sets up a three-step task sequence and a saved project with one PO file as the current project,
 * then builds the files batch processing menu over a mocked menu that records every action added
 * to it. A builder mock forwards to the real wizard data builder and keeps the data it returns.
 * Activating the files view, selecting the file and raising the menu's Showing event produce the
 * actions. Executing the first one captures wizard data, which is then turned into jobs and run,
 * and the reloaded project is checked for a bilingual German file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Actions;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The files view's batch tasks menu, as it shows, offers the current project's task sequences and automatic tasks
		/// for the files selected in the files view; the task chosen opens the batch processing wizard (WPF, so not under
		/// Mono) with data for those files and that task, and the wizard's jobs run it on them.
		/// </summary>
		[Fact]
		public void TheFilesViewsBatchTasksMenuOffersTheProjectsTasksAndRunsTheOneChosenOnTheSelectedFiles()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			// Each step's id is the common prefix plus a short name, so "Scan" becomes
			// Garletor.ProjectApi.AutomaticTasks.Scan, and every lookup must find a template.
			var sequence = provider.Workflow.CreateComplexTaskTemplate("Convert to bilingual", string.Empty,
				new[] { "Scan", "Conversion", "Split" }.Select(task => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + task)).ToArray());
			provider.Workflow.AddComplexTaskTemplate(sequence);
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			project.Save();
			_projectManagement.CurrentProject = project;

			// The menu's command bar item (a ribbon menu in the program) records what the menu puts in it.
			var items = new List<ICommandBarItem>();
			var actions = new List<FileTaskAction>();
			var menu = new Mock<IMenu>();
			// The collection's non-public constructor is called by reflection around the items
			// list, so each read of Items gets a new wrapper over the same list.
			menu.Setup(m => m.Items).Returns(() => (CommandBarItemCollection)Activator.CreateInstance(typeof(CommandBarItemCollection),
				BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { items }, null));
			// Every added action is cast to FileTaskAction, so an action of any other type would
			// throw inside this callback.
			menu.Setup(m => m.Add(It.IsAny<IDynamicAction>())).Callback<IDynamicAction>(action => actions.Add((FileTaskAction)action));
			// The wizard's data, as the common layer's data builder makes it (the server project service waits in 326).
			var dataBuilder = new BatchProcessingWizardDataBuilder(_container.GetInstance<IMessageService>(), GlobalServices.JobService,
				Mock.Of<IServerProjectService>(), _container.GetInstance<Garletor.BestMatchServiceStudioIntegration.Common.IApiClientBuilder>(),
				_container.GetInstance<Garletor.BestMatchServiceStudioIntegration.Common.IApiContext>());
			// Stays null until the chosen action asks the builder for wizard data, and the checks
			// after Execute read it.
			IBatchProcessingSharedData data = null;
			var recordingBuilder = new Mock<IBatchProcessingWizardDataBuilder>();
			recordingBuilder.Setup(b => b.TryCreateBatchProcessingWizardData(It.IsAny<IProject>(), It.IsAny<ITranslatableFile[]>(), It.IsAny<ITaskTemplate>()))
				.Returns((IProject p, ITranslatableFile[] files, ITaskTemplate template) => data = dataBuilder.TryCreateBatchProcessingWizardData(p, files, template));
			var events = _container.GetInstance<IEventAggregator>();
			new FilesBatchProcessingMenu(menu.Object, _container.GetInstance<IStudioWindow>(), Mock.Of<IMessageService>(), events,
				_container.GetInstance<Garletor.Desktop.Platform.InternalUI.IInternalUIFactory>(), _container.GetInstance<IEditorService>(), _projectManagement,
				recordingBuilder.Object, Mock.Of<Garletor.Platform.UI.Wizard.Framework.IWizardBuilder>(), _container.GetInstance<IOpenFileExecuterFactory>(),
				_container.GetInstance<Garletor.Desktop.Platform.DispatcherWrapper.IApplicationDispatcher>(), _container.GetInstance<Microsoft.Extensions.Logging.ILoggerFactory>());

			events.Publish(new ViewActivatedEvent("FilesView"));
			events.Publish(new FilesListSelectedFilesChangedEvent(new IProjectFile[] { file }));
			// Showing is raised only after the view activation and the selection, so the actions
			// are built for this file.
			menu.Raise(m => m.Showing += null, EventArgs.Empty);

			Assert.Equal("Convert to bilingual", actions.First().Text);
			// The null-conditional skips any action whose TaskTemplate is null before its id is
			// compared.
			Assert.Contains(actions, action => action.TaskTemplate?.Id == "Garletor.ProjectApi.AutomaticTasks.Scan" && action.Enabled);
			var chosen = actions.First();
			Assert.True(chosen.Enabled);
			// Execute can fail with a TypeLoadException when PresentationCore can't load. The
			// checks below read only what the recording builder captured, so they hold as long as
			// the data was built before that failure.
			try
			{
				chosen.Execute();
			}
			catch (TypeLoadException e) when (e.Message.Contains("PresentationCore"))
			{
			}

			// The sequence, not a single task, reached the builder because the first action was
			// the one chosen.
			Assert.Equal(sequence.Id, data.TaskTemplate.Id);
			Assert.Equal(new[] { file.Guid }, data.SelectedTranslatableFiles.Select(selected => selected.Guid));
			// The factory turns the captured data into a job name and requests, scheduled as one
			// compound job before the project is checked.
			var (name, requests) = _container.GetInstance<Garletor.Desktop.Platform.Wizard.Framework.IJobRequestFactory<IBatchProcessingSharedData>>().CreateJob(data);
			WaitFor(GlobalServices.JobService.ScheduleCompoundJob(name, requests));
			// ForceReload rereads the project, so the German file's path ending in .sdlxliff
			// reflects what the jobs wrote.
			project.ForceReload();
			Assert.EndsWith(".sdlxliff", project.GetTranslatableFiles(German).Single().LocalFilePath);
		}
	}
}
